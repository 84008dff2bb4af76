/*
 * iOS class for ISpirobankSmart whose connect, disconnect, callback and discovery methods all have
 * empty bodies, so each call returns at once without doing anything.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.VALNEVIA;

namespace LiveCapture.iOS.Dependency
{
    internal class SpirobankSmartService : ISpirobankSmart
    {
        public void Connect(ValneviaDeviceInfo device)
        {
        }

        public void Disconnect()
        {
        }

        public void SetCallback(ISpirobankCallbak callbak)
        {
        }

        public void StartDiscovery()
        {
        }

        public void StopDiscovery()
        {
        }
    }
}
