/*
 * Renders every TabbedPage with a tabbed renderer that turns off the navigation controller's
 * edge-swipe back gesture each time the page is about to appear.
 */
using UIKit;
using Xamarin.Forms;
using LiveCapture.iOS.Renderers;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(TabbedPage), typeof(NoBackSwipePageRenderer))]
namespace LiveCapture.iOS.Renderers
{
    public class NoBackSwipePageRenderer : TabbedRenderer
    {
        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);

            // Null when the page is not inside a navigation stack, and then there is no gesture to
            // disable.
            if (NavigationController != null)
            {
                NavigationController.InteractivePopGestureRecognizer.Enabled = false;
            }
        }
    }
}
