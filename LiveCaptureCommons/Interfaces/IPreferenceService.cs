/*
 * Reads and writes preferences by string key for three value types: strings, integers and
 * booleans. If a caller omits the default, GetString uses null, GetInteger uses 0 and GetBoolean
 * uses false.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Interfaces
{
    public interface IPreferenceService
    {
        /// <summary>
        /// The result is typed as object, so callers must cast it to the platform type the
        /// implementation supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        object GetContext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetString(string key, string defaultValue = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetString(string key, string value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        int GetInteger(string key, int defaultValue = 0);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetInteger(string key, int value);

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool GetBoolean(string key, bool defaultValue = false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetBoolean(string key, bool value);
    }
}
