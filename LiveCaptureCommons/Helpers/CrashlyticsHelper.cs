/*
 * Holds the key strings used to tag crash reports with the activity, fragment, exception type,
 * message and stack trace.
 */
namespace LiveCaptureCommons.Helpers
{
    public static class CrashlyticsHelper
    {
        public const string KEY_ACTIVITY = "activity";
        public const string KEY_FRAGMENT = "fragment";
        public const string KEY_EXCEPTION_TYPE = "exception type";
        public const string KEY_EXCEPTION_MESSAGE = "exception message";
        public const string KEY_STACK_TRACE = "stack trace";
    }
}
