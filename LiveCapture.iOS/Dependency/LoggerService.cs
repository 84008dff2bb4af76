/*
 * Passes every ILoggerService call to one NLog logger, keeping the level and arguments as given.
 * Each level (Debug, Error, Fatal, Info and Warn) has three overloads: a plain message, a format
 * message with arguments for NLog to fill in, and an exception with a message. NLog's
 * configuration, not this code, decides which entries are kept and where they go.
 */
using NLog;
using System;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class LoggerService : ILoggerService
    {
        /// <summary>
        /// GetCurrentClassLogger names the logger after this class, so every entry carries that
        /// logger name.
        /// </summary>
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        public void Debug(string message)
        {
            logger.Debug(message);
        }

        /// <summary>
        /// NLog fills the arguments into the message, so "{0} beats" with 72 gives "72 beats".
        /// </summary>
        public void Debug(string message, params object[] args)
        {
            logger.Debug(message, args);
        }

        public void Debug(Exception exception, string message)
        {
            logger.Debug(exception, message);
        }

        public void Error(string message)
        {
            logger.Error(message);
        }

        public void Error(string message, params object[] args)
        {
            logger.Error(message, args);
        }

        public void Error(Exception exception, string message)
        {
            logger.Error(exception, message);
        }

        public void Fatal(string message)
        {
            logger.Fatal(message);
        }

        public void Fatal(string message, params object[] args)
        {
            logger.Fatal(message, args);
        }

        public void Fatal(Exception exception, string message)
        {
            logger.Fatal(exception, message);
        }

        public void Info(string message)
        {
            logger.Info(message);
        }

        public void Info(string message, params object[] args)
        {
            logger.Info(message, args);
        }

        public void Info(Exception exception, string message)
        {
            logger.Info(exception, message);
        }

        public void Warn(string message)
        {
            logger.Warn(message);
        }

        public void Warn(string message, params object[] args)
        {
            logger.Warn(message, args);
        }

        public void Warn(Exception exception, string message)
        {
            logger.Warn(exception, message);
        }
    }
}
