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
        private int lenght;

        public byte[] Buffer { set => buffer = value; }
        public int Lenght { set => lenght = value; }

        public BeneUsbBuffer(byte[] buffer, int lenght)
        {
            this.buffer = buffer;
            this.lenght = lenght;
        }
    }
}
