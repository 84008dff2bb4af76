/*
 * Static facade that passes the rate and open-store calls to a platform IAppStore set through
 * Service.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class AppStoreHelper
    {
		private static Interfaces.IAppStore service;

		public  static Interfaces.IAppStore Service
		{
			set => service = value;
		}

		public static void RateApp()
		{
			// Service must be assigned first, or this throws NullReferenceException.
			service.RateApp();
		}

		public static void OpenAppStore()
		{
			service.OpenStore();
		}
	}
}
