/*
 * Stand-ins for the small iOS SDK parts the app calls: CoreGraphics' point and rectangle, StoreKit's
 * review prompt (it records that a review was asked), and SystemConfiguration's reachability
 * answering from this machine's network interfaces.
 */
using System.Linq;
using System.Net.NetworkInformation;

namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct CGRect
    {
        public CGRect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

namespace StoreKit
{
    public static class SKStoreReviewController
    {
        public static int ReviewsRequested { get; private set; }
        public static void RequestReview() => ReviewsRequested++;
    }
}

namespace SystemConfiguration
{
    [System.Flags]
    public enum NetworkReachabilityFlags
    {
        TransientConnection = 1,
        Reachable = 2,
        ConnectionRequired = 4,
        IsLocalAddress = 65536,
        IsDirect = 131072
    }

    public class NetworkReachability : System.IDisposable
    {
        private readonly string host;
        public NetworkReachability(string host) => this.host = host;

        /// <summary>
        /// Reachable when an interface other than loopback is up; local when only loopback is.
        /// </summary>
        public bool TryGetFlags(out NetworkReachabilityFlags flags)
        {
            var up = NetworkInterface.GetAllNetworkInterfaces().Where(i => i.OperationalStatus == OperationalStatus.Up || i.OperationalStatus == OperationalStatus.Unknown).ToList();
            flags = up.Any(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback) ? NetworkReachabilityFlags.Reachable
                : up.Any() ? NetworkReachabilityFlags.IsLocalAddress : 0;
            return true;
        }

        public void Dispose() { }
    }
}
