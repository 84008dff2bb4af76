/*
 * Holds a static platform Bluetooth service. The private constructor blocks instances, and
 * EnableBluetooth asks that service to turn Bluetooth on.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class BluetoothHelper
    {
		private static Interfaces.IBluetoothService service;
		public static Interfaces.IBluetoothService Service { set => service = value; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private BluetoothHelper()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnableBluetooth()
		{
			service.EnableBluetooth();
		}
    }
}
