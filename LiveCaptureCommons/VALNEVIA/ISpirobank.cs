/*
 * Declares a callback-driven flow for a spirometer. A caller registers an ISpirobankCallback,
 * starts and stops discovery, connects to a chosen device and later disconnects. Found devices
 * come back through DeviceDiscovered, and connected devices come back through DeviceConnected.
 */
using System.Runtime.CompilerServices;
namespace LiveCaptureCommons.VALNEVIA
{
    public interface ISpirobankCallback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeviceDiscovered(ValneviaDeviceInfo deviceInfo);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeviceConnected(ValneviaBtDevice btDevice);
    }

    public interface ISpirobankSmart
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetCallback(ISpirobankCallback callback);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StartDiscovery();
        [MethodImpl(MethodImplOptions.NoInlining)]
        void StopDiscovery();
        /// <summary>
        /// Connect takes a ValneviaDeviceInfo, while DeviceConnected delivers a separate
        /// ValneviaBtDevice type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Connect(ValneviaDeviceInfo device);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Disconnect();
    }
}
