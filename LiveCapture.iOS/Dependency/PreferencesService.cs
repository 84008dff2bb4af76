/*
 * Saves booleans, integers and strings in the app's standard NSUserDefaults under the given key,
 * replacing any earlier value for that key. Each setter calls Synchronize right after its write.
 * The getters give the caller's default when the key has no value.
 */
using Foundation;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class PreferencesService : IPreferenceService
    {
        public object GetContext() => NSUserDefaults.StandardUserDefaults;

        public string GetString(string key, string defaultValue = null) =>
            NSUserDefaults.StandardUserDefaults.StringForKey(key) ?? defaultValue;

        public int GetInteger(string key, int defaultValue = 0) =>
            NSUserDefaults.StandardUserDefaults.StringForKey(key) == null ? defaultValue : (int)NSUserDefaults.StandardUserDefaults.IntForKey(key);

        public bool GetBoolean(string key, bool defaultValue = false) =>
            NSUserDefaults.StandardUserDefaults.StringForKey(key) == null ? defaultValue : NSUserDefaults.StandardUserDefaults.BoolForKey(key);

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
