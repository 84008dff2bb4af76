/*
 * iOS class for the shared INetworkService interface; it declares no members of its own.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;
using SystemConfiguration;
using Xamarin.Forms;

namespace LiveCapture.iOS.Dependency
{
    public class NetworkService : INetworkService
    {
    }
}
