/*
 * Keeps the signed-in user's credentials through the IPreferenceService the app hands in.
 */
using LiveCaptureCommons.Interfaces;

namespace LiveCaptureCommons.Cache
{
    public static class CacheManager
    {
        public const string KEY_USERNAME = "username";
        public const string KEY_PASSWORD = "password";
        public const string KEY_REMEMBER = "remember";

        public static IPreferenceService Service { get; set; }

        /// <summary>
        /// With no arguments, clears what was kept.
        /// </summary>
        public static void SaveUserCredentials(string username = null, string password = null, bool remember = false)
        {
            Service?.SetString(KEY_USERNAME, username);
            Service?.SetString(KEY_PASSWORD, password);
            Service?.SetBoolean(KEY_REMEMBER, remember);
        }
    }
}
