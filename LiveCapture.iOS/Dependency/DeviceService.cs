/*
 * Identifies this device by the vendor identifier that iOS keeps for the app's maker.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;
using UIKit;

namespace LiveCapture.iOS.Dependency
{
    public class DeviceService : IDeviceService
    {
        public string GetUniqueId() => UIDevice.CurrentDevice.IdentifierForVendor.AsString();
    }
}
