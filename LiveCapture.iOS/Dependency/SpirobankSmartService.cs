/*
 * iOS class for ISpirobankSmart over ExternalAccessory: discovery reports each connected accessory
 * to the callback, Connect opens a session on the chosen one (kept as its native device info)
 * and reports it connected, Disconnect closes the session's streams.
 */
using ExternalAccessory;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.VALNEVIA;

namespace LiveCapture.iOS.Dependency
{
    internal class SpirobankSmartService : ISpirobankSmart
    {
        private ISpirobankCallback mCallback;
        private EASession mSession;

        public void Connect(ValneviaDeviceInfo device)
        {
            var accessory = (EAAccessory)device.NativeDeviceInfo;
            mSession = new EASession(accessory, accessory.ProtocolStrings[0]);
            mSession.InputStream.Open();
            mSession.OutputStream.Open();
            mCallback?.DeviceConnected(new ValneviaBtDevice(device, accessory));
        }

        public void Disconnect()
        {
            mSession?.InputStream.Close();
            mSession?.OutputStream.Close();
            mSession = null;
        }

        public void SetCallback(ISpirobankCallback callback)
        {
            mCallback = callback;
        }

        public void StartDiscovery()
        {
            foreach (var accessory in EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories)
                mCallback?.DeviceDiscovered(new ValneviaDeviceInfo(accessory.Name, accessory.SerialNumber, accessory));
        }

        public void StopDiscovery()
        {
        }
    }
}
