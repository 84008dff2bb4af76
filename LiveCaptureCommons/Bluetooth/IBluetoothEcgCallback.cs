/*
 * Callback for Bluetooth discovery, told of each found device and of the search ending.
 */
namespace LiveCaptureCommons.Bluetooth
{
    public interface IBluetoothEcgCallback
    {
        void OnDeviceFound(BTDevice device);

        void OnDiscoveryFinished();
    }
}
