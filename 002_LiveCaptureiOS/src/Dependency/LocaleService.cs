/*
 * iOS class for the shared ILocaleService interface; it declares no members of its own.
 */
using Foundation;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class LocaleService : ILocaleService
    {
    }
}
