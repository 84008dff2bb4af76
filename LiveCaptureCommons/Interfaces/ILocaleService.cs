/*
 * Contract for reading the culture the operating system is set to.
 */
using System.Globalization;

namespace LiveCaptureCommons.Interfaces
{
    public interface ILocaleService
    {
        CultureInfo GetSystemCultureInfo();
    }
}
