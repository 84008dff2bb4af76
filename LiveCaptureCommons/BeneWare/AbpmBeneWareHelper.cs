/*
 * Keeps a USB service and an ABPM protocol helper given at construction. Disconnect closes the USB
 * link and then clears the connected flag, which callers can otherwise only set through a
 * write-only property.
 */
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Interfaces;
using LiveCaptureCommons.Usb;

namespace LiveCaptureCommons.BeneWare
{
    public class AbpmBeneWareHelper
    {
        private readonly IUsb mUsbService;
        private readonly IBeneWareAbpm mProtocolHelper;

        bool isDeviceConnected;
        public bool IsDeviceConnected { set => isDeviceConnected = value; }

        public AbpmBeneWareHelper(IUsb usbService, IBeneWareAbpm protocolHelper)
        {
            mUsbService = usbService;
            mProtocolHelper = protocolHelper;
        }

        public void Disconnect()
        {
            mUsbService.Disconnect();
            isDeviceConnected = false;
        }
    }
}
