/*
 * Contract for asking the platform to switch Bluetooth on.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface IBluetoothService
    {
        void EnableBluetooth();
    }
}
