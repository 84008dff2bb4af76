/*
 * Stores a device's name, serial number and platform-native info object, and joins the first two
 * into one string.
 */
namespace LiveCaptureCommons.VALNEVIA
{
    /// <summary>
    /// Represents a physical VALNEVIA device.  Has fields like the device's serial number
    /// </summary>
    public class ValneviaDeviceInfo
    {
        private string _Name;
        public string Name
        {
            set { this._Name = value; }
        }

        private string _SerialNumber;
        public string SerialNumber
        {
            set { this._SerialNumber = value; }
        }

        /// <summary>
        /// Joins the two parts with a pipe, so name "A" and serial "123" give "A|123". A null
        /// serial becomes empty, giving "A|".
        /// </summary>
        public string NameAndSerialNumber { get { return this._Name + "|" + this._SerialNumber; } }

        private object _NativeDeviceInfo;
        public object NativeDeviceInfo
        {
            get { return this._NativeDeviceInfo; }
            set { this._NativeDeviceInfo = value; }
        }

        /// <summary>
        /// The third argument fills NativeDeviceInfo.
        /// </summary>
        public ValneviaDeviceInfo(string name, string serialNumber, object nativeDevice)
        {
            this._Name = name;
            this._SerialNumber = serialNumber;
            this._NativeDeviceInfo = nativeDevice;
        }
    }
}
