/*
 * Describes one USB device found on the host: the platform's own device object plus its vendor and
 * product IDs, each stored through a setter.
 */
namespace LiveCaptureCommons.Usb
{
    /// <summary>
    /// USB device.
    /// </summary>
    public class UsbDevice
    {
        /// <summary>
        /// Typed as object, so a device object from any platform can be stored here.
        /// </summary>
        private object nativeDevice;
        private int vendorId;
        private int productId;

        /// <summary>
        /// Native device.
        /// </summary>
        public object NativeDevice
        {
            set
            {
                nativeDevice = value;
            }
        }

        /// <summary>
        /// Vendor ID.
        /// </summary>
        public int VendorId
        {
            set
            {
                vendorId = value;
            }
        }

        /// <summary>
        /// Product ID.
        /// </summary>
        public int ProductId
        {
            set
            {
                productId = value;
            }
        }
    }
}
