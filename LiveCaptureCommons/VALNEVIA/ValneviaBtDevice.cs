/*
 * Holds a recording device's description together with the platform's own device object. Both are
 * given at construction and can be replaced later through set-only properties.
 */
namespace LiveCaptureCommons.VALNEVIA
{
    /// <summary>
    /// Represents an VALNEVIA bluetooth device. Specifically, a bluetooth serial port that is accessible to the mobile device on which OMEGA is running.  
    /// This is meant to be used to connect to a particular VALNEVIA bluetooth bridge.  The actual connection will be made at the iOS or Droid level,
    /// but OMEGA this class can hold that reference.
    /// </summary>
    public class ValneviaBtDevice
    {
        private ValneviaDeviceInfo _DeviceInfo;
        public ValneviaDeviceInfo DeviceInfo
        {
            set { this._DeviceInfo = value; }
        }

        /// <summary>
        /// Typed as object so each platform can store its own native device type; nothing here
        /// reads or casts it.
        /// </summary>
        private object _NativeDevice;
        public object NativeDevice
        {
            set { this._NativeDevice = value; }
        }
        public ValneviaBtDevice(ValneviaDeviceInfo deviceInfo, object nativeDevice)
        {
            this._DeviceInfo = deviceInfo;
            this._NativeDevice = nativeDevice;
        }

    }
}
