/*
 * Gives the culture of the system's current locale (its "en_US" identifier read as "en-US").
 */
using System.Globalization;
using Foundation;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class LocaleService : ILocaleService
    {
        public CultureInfo GetSystemCultureInfo() => new CultureInfo(NSLocale.CurrentLocale.LocaleIdentifier.Replace("_", "-"));
    }
}
