/*
 * Declares a logging contract with five severity levels, Debug, Info, Warn, Error and Fatal, and
 * the caller picks the level by which method it calls. Each level offers the same three overloads:
 * a plain message, a message with extra arguments, and an exception paired with a message.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Interfaces
{
    /// <summary>
    /// Because every level has an identical overload set, code can switch a call to another level
    /// by changing only the method name.
    /// </summary>
    public interface ILoggerService
    {
        // Debug
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Debug(string message);

        /// <summary>
        /// The params array lets a caller pass zero or more values alongside message in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Debug(string message, params object[] args);

        /// <summary>
        /// This overload takes the exception as its first argument, so it is the one chosen when a
        /// caller logs an exception together with text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Debug(System.Exception exception, string message);

        // Info
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Info(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Info(string message, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Info(System.Exception exception, string message);

        // Warn
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Warn(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Warn(string message, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Warn(System.Exception exception, string message);

        // Error
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(string message, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Error(System.Exception exception, string message);

        // Fatal
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(string message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(string message, params object[] args);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Fatal(System.Exception exception, string message);
    }
}
