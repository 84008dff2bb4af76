/*
 * Contract for getting a string that identifies this device.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface IDeviceService
    {
        string GetUniqueId();
    }
}
