/*
 * Contract for the Bluetooth ECG link: Init takes the callback that discovery reports to, then
 * devices are listed or discovered, connected, read as ECG bytes or recorded, and the connection
 * closed.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace LiveCaptureCommons.Bluetooth
{
    public interface IBluetoothEcgService
    {
        void Init(IBluetoothEcgCallback callback);

        Task<List<BTDevice>> GetPairedDevices();

        bool StartDiscovery();

        void StopDiscovery();

        Task<bool> ConnectAsync(BTDevice device);

        /// <summary>
        /// The caller owns the token source and can cancel the acquisition through it.
        /// </summary>
        Task<byte[]> AcquireEcgAsync(CancellationTokenSource cancellationTokenSource);

        Task RealTimeEcgAsync();

        Task<bool> StartEcgHolterRecordingAsync();

        void CloseConnection();

        void Clear();
    }
}
