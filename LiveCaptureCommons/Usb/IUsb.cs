/*
 * Abstracts a USB host link for ECG capture. A caller checks IsSupported, lists devices, and
 * awaits ConnectAsync. After that it can write bytes, read bytes into a buffer, or call
 * AcquireDataAsync with an ECG protocol helper, and it can call Clear.
 */
namespace LiveCaptureCommons.Usb
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using LiveCaptureCommons.Helpers.Ecg;
    using System.Threading;

    public interface IUsb
    {
        // Is USB host mode supported
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsSupported();
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<UsbDevice> GetDevices();
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<bool> ConnectAsync(UsbDevice device);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteData(byte[] data);
        /// <summary>
        /// If a caller omits timeout, both ReadData overloads use -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReadData(byte[] buffer, int timeout = -1);
        /// <summary>
        /// This overload adds an offset and a length so data can be read into part of buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int ReadData(byte[] buffer, int offset, int length, int timeout = -1);
        /// <summary>
        /// The protocol helper is passed by ref, so the implementation can replace the caller's
        /// helper instance. The token lets the caller cancel acquisition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<byte[]> AcquireDataAsync(CancellationToken cancellationToken, ref EcgAbxBase ecgProtocolHelper);
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Disconnect();
    }
}
