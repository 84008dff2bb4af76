/*
 * Network state from SystemConfiguration reachability: online when the internet is reachable
 * without a connection first having to be made; in airplane mode when nothing is reachable.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;
using SystemConfiguration;
using Xamarin.Forms;

namespace LiveCapture.iOS.Dependency
{
    public class NetworkService : INetworkService
    {
        private readonly NetworkReachability mReachability = new NetworkReachability("www.apple.com");

        public object GetContext() => mReachability;

        public bool IsOnline() => mReachability.TryGetFlags(out var flags) && flags.HasFlag(NetworkReachabilityFlags.Reachable) && !flags.HasFlag(NetworkReachabilityFlags.ConnectionRequired);

        public bool IsOnAirMode() => mReachability.TryGetFlags(out var flags) && !flags.HasFlag(NetworkReachabilityFlags.Reachable);
    }
}
