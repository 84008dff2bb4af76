using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace LiveCapture.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [ Register ( "AppDelegate" ) ]
    public class AppDelegate : FormsApplicationDelegate
    {
    }
}
