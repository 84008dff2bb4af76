/*
 * Reports errors that the helpers catch and do not rethrow, through the app's logger.
 */
using System;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Services
{
    public class Sidekick
    {
        private static Sidekick instance;

        public static Sidekick Instance => instance ?? (instance = new Sidekick());

        public void WriteError(Exception exception) => exception.Log(typeof(Sidekick));
    }
}
