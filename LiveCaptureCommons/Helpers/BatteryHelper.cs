/*
 * Holds a static platform battery service and a single BatteryHelper created on first use.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class BatteryHelper
    {
		private static Interfaces.IBatteryService service;

		private static BatteryHelper _instance;

		private BatteryHelper()
		{
		}

		public static Interfaces.IBatteryService Service
		{
			set => service = value;
		}

		/// <summary>
		/// Built on the first read and reused afterwards, because _instance is then non-null.
		/// </summary>
		public static BatteryHelper Instance => _instance ?? (_instance = new BatteryHelper());
	}
}
