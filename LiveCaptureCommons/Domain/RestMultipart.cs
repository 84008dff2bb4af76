/*
 * Carries one upload: a timestamp, a JSON string, raw bytes and a temporary file name, each set
 * through a write-only property.
 */
namespace LiveCaptureCommons.Domain
{
    using System;

    public class RestMultipart
    {
        #region Fields

        private DateTime _dateTime;
        private string _json;
        private byte[] _data;
        private string _tempFileName;

        #endregion

        #region Properties

        public DateTime DateTime { set => _dateTime = value; }

        public string Json { set => _json = value; }

        /// <summary>
        /// Stores the array reference, so later writes to the caller's array are seen through this
        /// field.
        /// </summary>
        public byte[] Data { set => _data = value; }

        public string TempFileName { set => _tempFileName = value; }

        #endregion
    }
}
