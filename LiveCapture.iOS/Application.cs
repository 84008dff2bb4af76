/*
 * Starts the iOS app: Main hands control to UIKit, which creates the delegate class registered
 * under the name AppDelegate and runs the main event loop.
 */
using Foundation;
using UIKit;
using Xamarin.Forms;
using System;

namespace LiveCapture.iOS
{
    public class Application
    {
        // This is the main entry point of the application.
        static void Main ( string [] args )
        {
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main ( args , null , "AppDelegate" );
        }
    }
}
