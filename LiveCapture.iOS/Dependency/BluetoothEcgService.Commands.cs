/*
 * BluetoothEcgService's discovery, connection and commands: the SR-med recorders are the
 * connected accessories that speak the "de.sr-med" protocol. Connecting opens an EASession whose
 * streams have this class as their delegate; each command is written through WriteData, and what
 * the recorder sends back is kept in mReadData until the acquisition is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ExternalAccessory;
using Foundation;
using LiveCaptureCommons.Bluetooth;
using LiveCaptureCommons.Extensions;

namespace LiveCapture.iOS.Dependency
{
    public partial class BluetoothEcgService
    {
        /// <summary>
        /// Commands to the recorder: two ASCII letters between STX and ETX.
        /// </summary>
        static readonly byte[] AcquireCommand = Command("ac");
        static readonly byte[] RealTimeCommand = Command("rt");
        static readonly byte[] HolterRecordingCommand = Command("rd");

        /// <summary>
        /// How long WriteData waits for the output stream to have room.
        /// </summary>
        const int RingBufferTimeoutMs = 3000;

        private IBluetoothEcgCallback mCallback;

        static byte[] Command(string letters) => Encoding.ASCII.GetBytes("\u0002" + letters + "\u0003");

        public Task<List<BTDevice>> GetPairedDevices() => GetConnectedDevices();

        /// <summary>
        /// The accessories are already paired and connected, so every one is reported at once and
        /// the discovery ends.
        /// </summary>
        public bool StartDiscovery()
        {
            GetConnectedDevices().ContinueWith(devices =>
            {
                foreach (var device in devices.Result)
                    mCallback?.OnDeviceFound(device);
                mCallback?.OnDiscoveryFinished();
            });
            return true;
        }

        public Task<bool> ConnectAsync(BTDevice device)
        {
            if (!(device?.NativeDevice is EAAccessory accessory))
                return Task.FromResult(false);
            try
            {
                mSession = new EASession(accessory, ProtocolName);
            }
            catch (Exception e)
            {
                e.Log(GetType());
                return Task.FromResult(false);
            }
            foreach (NSStream stream in new NSStream[] { mSession.InputStream, mSession.OutputStream })
            {
                stream.Delegate = this;
                stream.Schedule(NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);
                stream.Open();
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Sends the acquisition command and collects the recorder's bytes until the token is
        /// cancelled.
        /// </summary>
        public async Task<byte[]> AcquireEcgAsync(CancellationTokenSource cancellationTokenSource)
        {
            mCancellationTokenSource = cancellationTokenSource;
            Clear();
            WriteData(AcquireCommand);
            await mTaskCompletion.Task;
            try
            {
                await Task.Delay(Timeout.Infinite, cancellationTokenSource.Token);
            }
            catch (TaskCanceledException)
            {
            }
            return mReadData.ToArray();
        }

        public async Task RealTimeEcgAsync()
        {
            Clear();
            WriteData(RealTimeCommand);
            await mTaskCompletion.Task;
        }

        public async Task<bool> StartEcgHolterRecordingAsync()
        {
            mStartHolterRecording = true;
            try
            {
                WriteData(HolterRecordingCommand);
                await mTaskCompletion.Task;
                return true;
            }
            catch (Exception e)
            {
                e.Log(GetType());
                return false;
            }
            finally
            {
                mStartHolterRecording = false;
            }
        }

        /// <summary>
        /// Waits until the output stream has room for a write; false when it has none in time.
        /// </summary>
        async Task<bool> RingBuffer(NSOutputStream stream)
        {
            for (int waited = 0; waited < RingBufferTimeoutMs; waited += 10)
            {
                if (stream.HasSpaceAvailable())
                    return true;
                await Task.Delay(10);
            }
            return false;
        }
    }
}
