/*
 * Static slot for a platform device service, set through the write-only Service property.
 */
namespace LiveCaptureCommons.Helpers
{
    public static class DeviceHelper
    {
        private static Interfaces.IDeviceService service;
        public static Interfaces.IDeviceService Service { set => service = value; }
    }
}
