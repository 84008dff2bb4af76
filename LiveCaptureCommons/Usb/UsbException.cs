/*
 * Exception that carries a USB error code; PermissionDenied is the only code defined.
 */
using System;

namespace LiveCaptureCommons.Usb
{
    /// <summary>
    /// Generic USB exception.
    /// </summary>
    public class UsbException : Exception
    {
        /// <summary>
        /// Error codes.
        /// </summary>
        public enum Codes
        {
            PermissionDenied,
        }

        private Codes errorCode;
        public Codes ErrorCode
        {
            get
            {
                return errorCode;
            }
            // The private setter means the code is fixed once the constructor has run.
            private set
            {
                errorCode = value;
            }
        }

        /// <summary>
        /// No message is passed to the base Exception, so Message holds the default .NET text.
        /// </summary>
        public UsbException(Codes errorCode)
        {
            this.ErrorCode = errorCode;
        }
    }
}
