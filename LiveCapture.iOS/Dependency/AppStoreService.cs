/*
 * Store actions behind IAppStore: OpenStore opens an App Store page URL through UIApplication, and
 * RateApp asks StoreKit for the system rating prompt, which iOS may decide not to show.
 */
using Foundation;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;
using StoreKit;
using UIKit;
using Xamarin.Forms;



namespace LiveCapture.iOS.Dependency
{
    public class AppStoreService : IAppStore
    {
        public void OpenStore()
        {
            NSUrl url = NSUrl.FromString("https://apps.apple.com/app/idYOUR_APP_STORE_ID");
            UIApplication.SharedApplication.OpenUrl(url);
        }

        public void RateApp()
        {
            SKStoreReviewController.RequestReview();
        }
    }
}
