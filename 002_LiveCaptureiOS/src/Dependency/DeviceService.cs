/*
 * iOS class for the shared IDeviceService interface; it declares no members of its own.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;
using UIKit;

namespace LiveCapture.iOS.Dependency
{
    public class DeviceService : IDeviceService
    {
    }
}
