/*
 * Exchanges bytes with an accessory over an ExternalAccessory session and acts as the stream
 * delegate, so input events come back through HandleEvent. WriteData puts a new
 * TaskCompletionSource in a shared field, awaits RingBuffer on the output stream and writes; a
 * failed write ends that task with an error. ReadData keeps the bytes it receives in mReadData
 * and completes the same shared task with them, so the task ends with the accessory's reply.
 * CloseConnection detaches the delegates and tears down the session.
 */
using Foundation;
using System;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Bluetooth;
using System.Collections.Generic;
using ExternalAccessory;
using System.Threading.Tasks;
using System.Text;
using System.Threading;

namespace LiveCapture.iOS.Dependency
{
    public partial class BluetoothEcgService : NSStreamDelegate, IBluetoothEcgService
    {
        const string ProtocolName = "de.sr-med";

        private EASession mSession;
        private NSMutableData mReadData;

        private bool mOutputStreamOpened;

        /// <summary>
        /// When true, ReadData looks for an "rd" reply in the incoming text and trims the reply to
        /// it.
        /// </summary>
        private bool mStartHolterRecording;

        /// <summary>
        /// Shared between WriteData and ReadData; each WriteData call replaces it.
        /// </summary>
        private TaskCompletionSource<byte[]> mTaskCompletion;
        private CancellationTokenSource mCancellationTokenSource;

        public void Init(IBluetoothEcgCallback callback)
        {
            mCallback = callback;
            mReadData = new NSMutableData();
        }

        public void StopDiscovery()
        {
            // Nothing to stop: StartDiscovery ends by itself once the connected accessories are
            // reported.
        }

        /// <summary>
        /// Called by the stream for each event, but only HasBytesAvailable does any work.
        /// </summary>
        public override void HandleEvent(NSStream theStream, NSStreamEvent streamEvent)
        {
            switch (streamEvent)
            {
                case NSStreamEvent.NoEvent:
                    break;

                case NSStreamEvent.HasBytesAvailable:
                    ReadData();
                    break;

                case NSStreamEvent.HasSpaceAvailable:
                    break;

                case NSStreamEvent.OpenCompleted:
                    break;

                case NSStreamEvent.EndEncountered:
                    break;

                case NSStreamEvent.ErrorOccurred:
                    break;

            }
        }

        /// <summary>
        /// Reads at most 256 bytes per event. A negative count from Read becomes an empty array, so
        /// the copy never gets a negative length and the task may complete with no bytes.
        /// </summary>
        private void ReadData()
        {
            var stream = mSession.InputStream;
            var upperLimit = 256;
            var buffer = new byte[upperLimit];
            var length = (int)stream.Read(buffer, (nuint)upperLimit);
            var data = new byte[Math.Max(length, 0)];
            Array.Copy(buffer, data, data.Length);
            mReadData.AppendBytes(data);

            if (mStartHolterRecording)
            {
                var text = Encoding.ASCII.GetString(data);
                if (text.Contains("rd"))
                {
                    var index = text.IndexOf("rd");
                    // With "rd" at index 1, Substring(1, 23) keeps 23 characters starting at "rd"
                    // and drops the first byte; the 24 character minimum makes sure that range
                    // exists.
                    if (index == 1 && index + 24 <= text.Length)
                    {
                        text = text.Substring(index, index + 22);
                        var replyBytes = Encoding.ASCII.GetBytes(text);
                        System.Diagnostics.Debug.WriteLine($"Result: { mTaskCompletion.TrySetResult(replyBytes) }");
                        return;
                    }
                }
            }
            // Any other reply, even an empty one, completes the task with the raw bytes.
            System.Diagnostics.Debug.WriteLine($"Result: { mTaskCompletion.TrySetResult(data) }");
        }


        /// <summary>
        /// Returns nothing that callers can await; they see the outcome through mTaskCompletion
        /// instead.
        /// </summary>
        async void WriteData(byte[] data)
        {
            // Logs each byte with its 1-based position to debug output only.
            var i = 0;
            foreach (var b in data)
            {
                System.Diagnostics.Debug.WriteLine($"{ b } { i + 1 }");
                i++;
            }

            mOutputStreamOpened = false;
            mTaskCompletion = new TaskCompletionSource<byte[]>();
            // A false result from RingBuffer ends the task with a TimeoutException.
            var success = await RingBuffer(mSession.OutputStream);

            if (success)
            {
                // If the session was closed during the wait, the method returns and the task is
                // left pending.
                var stream = mSession?.OutputStream;
                if (stream == null)
                {
                    return;
                }
                try
                {
                    // The task is left to ReadData, which completes it with the reply.
                    var bytes = stream.Write(data, 0, (nuint)data.Length);
                }
                catch (Exception e)
                {
                    // Only the message is kept, and the original exception type and stack trace
                    // are dropped.
                    mTaskCompletion.TrySetException(new Exception(e.Message));
                }
            }
            else
            {
                mTaskCompletion.TrySetException(new TimeoutException());
            }
        }

        /// <summary>
        /// The delegates are cleared first so HandleEvent gets no more events. Each stream is then
        /// closed and removed from the main run loop, and the session is disposed and set to null,
        /// so a second call does nothing.
        /// </summary>
        public void CloseConnection()
        {
            if (mSession != null)
            {
                mSession.InputStream.Delegate = null;

                mSession.InputStream.Close();
                mSession.InputStream.RemoveFromRunLoop(NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);

                mSession.OutputStream.Delegate = null;

                mSession.OutputStream.Close();
                mSession.OutputStream.RemoveFromRunLoop(NSRunLoop.Main, NSRunLoop.NSDefaultRunLoopMode);

                mSession.Dispose();
                mSession = null;
            }
        }

        public void Clear()
        {
            mReadData.SetLength(0);
        }

        async Task<List<BTDevice>> GetConnectedDevices()
        {
            await Task.Run(() => { return EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories; });

            var connectedAccessories = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories;
            var devicesList = new List<BTDevice>();
            foreach (var accessory in connectedAccessories)
                if (Array.IndexOf(accessory.ProtocolStrings, ProtocolName) >= 0)
                    devicesList.Add(new BTDevice { Name = accessory.Name, NativeDevice = accessory });

            return devicesList;
        }
    }
}
