/*
 * Pairs a byte array with a length for one command sent to or reply read from the recorder; the
 * array is kept by reference.
 */
using System;

namespace LiveCaptureCommons.BeneWare
{
    public class BeneUsbBuffer
    {
        private byte[] buffer;
        private int length;

        public byte[] Buffer { set => buffer = value; }
        public int Length { set => length = value; }

        public BeneUsbBuffer(byte[] buffer, int length)
        {
            this.buffer = buffer;
            this.length = length;
        }
    }
}
