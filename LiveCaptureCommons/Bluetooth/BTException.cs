/*
 * Bluetooth failure reported as one of three codes instead of a message; the code is fixed at
 * construction and read through Code.
 */
namespace LiveCaptureCommons.Bluetooth
{
    using System;

    public class BTException : Exception
    {
        #region Enums

        public enum Codes { PairDeviceManually, BluetoothNotSupported, BluetoothOff }

        #endregion

        #region Fields

        private Codes _code;

        #endregion

        #region Properties

        public Codes Code { get => _code; private set => _code = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// Uses the parameterless base constructor, so Message holds the default exception text and
        /// the cause lives only in Code.
        /// </summary>
        public BTException(Codes code)
        {
            _code = code;
        }

        #endregion
    }
}
