/*
 * Names a wireless device and keeps its platform object as a plain object, both set through
 * write-only properties.
 */
using Prism.Mvvm;

namespace LiveCaptureCommons.Bluetooth
{
    public class BTDevice
    {
        #region Fields

        private string _name;
        private object _nativeObject;

        #endregion

        #region Properties

        public string Name { set => _name = value; }
        public object NativeDevice { set => _nativeObject = value; }

        #endregion
    }
}
