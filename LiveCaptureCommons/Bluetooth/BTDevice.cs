/*
 * Names a wireless device and keeps its platform object as a plain object.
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

        public string Name { get => _name; set => _name = value; }
        public object NativeDevice { get => _nativeObject; set => _nativeObject = value; }

        #endregion
    }
}
