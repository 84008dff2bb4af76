/*
 * Saves booleans, integers and strings in the app's standard NSUserDefaults under the given key,
 * replacing any earlier value for that key. Each setter calls Synchronize right after its write.
 */
using Foundation;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class PreferencesService : IPreferenceService
    {
        public void SetBoolean(string key, bool value)
        {
            var userDefaults = NSUserDefaults.StandardUserDefaults;
            userDefaults.SetBool(value, key);
            userDefaults.Synchronize();
        }

        public void SetInteger(string key, int value)
        {
            var userDefaults = NSUserDefaults.StandardUserDefaults;
            userDefaults.SetInt(value, key);
            userDefaults.Synchronize();
        }

        public void SetString(string key, string value)
        {
            var userDefaults = NSUserDefaults.StandardUserDefaults;
            userDefaults.SetString(value, key);
            userDefaults.Synchronize();
        }
    }
}
