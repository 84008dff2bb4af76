/*
 * Stand-in for the UIKit part of the iOS SDK, which this machine lacks: only the members the app
 * calls. UIApplication.Main creates the class registered under the delegate's name and calls its
 * FinishedLaunching; OpenUrl records the URL; gesture recognizers run their handler when a test or
 * run raises them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
    /// <summary>
    /// Unlike UIKit's Main, which runs the event loop and does not return, this one ignores
    /// principalClassName, creates the first type in any loaded assembly whose Register name equals
    /// delegateClassName, calls FinishedLaunching once and returns. It throws when
    /// FinishedLaunching gives false, which UIKit does not.
    /// </summary>
    public class UIApplicationDelegate : NSObject
    {
        public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
    }

    public class UIApplication : NSObject
    {
        public static UIApplication SharedApplication { get; } = new UIApplication();
        public UIApplicationDelegate Delegate { get; private set; }
        public List<string> OpenedUrls { get; } = new List<string>();

        public static void Main(string[] args, string principalClassName, string delegateClassName)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == delegateClassName));
            SharedApplication.Delegate = (UIApplicationDelegate)Activator.CreateInstance(type);
            if (!SharedApplication.Delegate.FinishedLaunching(SharedApplication, new NSDictionary()))
                throw new InvalidOperationException("FinishedLaunching returned false");
        }

        /// <summary>
        /// Opens nothing: a non-null URL is only appended to OpenedUrls and true is returned, where
        /// UIKit would open it.
        /// </summary>
        public bool OpenUrl(NSUrl url)
        {
            if (url == null) return false;
            OpenedUrls.Add(url.AbsoluteString);
            return true;
        }
    }

    public class UIScreen : NSObject
    {
        public static UIScreen MainScreen { get; } = new UIScreen();
        public CGRect Bounds { get; set; } = new CGRect(0, 0, 375, 812);
    }

    public class UIDevice : NSObject
    {
        public static UIDevice CurrentDevice { get; } = new UIDevice();
        public NSUuid IdentifierForVendor { get; } = new NSUuid();
    }

    public class UIView : NSObject
    {
        public List<UIGestureRecognizer> GestureRecognizers { get; } = new List<UIGestureRecognizer>();
        public CGRect Frame { get; set; }
        public void AddGestureRecognizer(UIGestureRecognizer recognizer)
        {
            recognizer.View = this;
            GestureRecognizers.Add(recognizer);
        }
    }

    public enum UIButtonType { Custom, System }

    public class UIControl : UIView
    {
        public bool Selected { get; set; }
        public event EventHandler TouchUpInside;
        public void SendTouchUpInside() => TouchUpInside?.Invoke(this, EventArgs.Empty);
    }

    public class UIButton : UIControl
    {
        public UIButton(UIButtonType type) => ButtonType = type;
        public UIButtonType ButtonType { get; }
    }

    public class UITextField : UIControl
    {
        public string Text { get; set; }
        public bool SecureTextEntry { get; set; }
        public UIView RightView { get; set; }
    }

    public class UIViewController : NSObject
    {
        public UIView View { get; set; } = new UIView();
        public UINavigationController NavigationController { get; set; }
        public virtual void ViewWillAppear(bool animated) { }
    }

    public class UITabBarController : UIViewController
    {
        public UIViewController[] ViewControllers { get; set; } = new UIViewController[0];
    }

    public class UINavigationController : UIViewController
    {
        public UIGestureRecognizer InteractivePopGestureRecognizer { get; } = new UIGestureRecognizer();
    }

    public enum UIGestureRecognizerState { Possible, Began, Changed, Ended, Cancelled, Failed, Recognized = Ended }

    public class UIGestureRecognizer : NSObject
    {
        public bool Enabled { get; set; } = true;
        public UIGestureRecognizerState State { get; protected set; }
        public UIView View { get; internal set; }
        private CGPoint location;
        protected Action Handler;

        /// <summary>
        /// The view argument is ignored and the point last passed to Raise comes back, where UIKit
        /// converts it into that view's coordinates.
        /// </summary>
        public CGPoint LocationInView(UIView view) => location;

        /// <summary>
        /// What the system does when a touch moves: sets the state and point and runs the handler.
        /// </summary>
        public void Raise(UIGestureRecognizerState state, CGPoint point = default)
        {
            State = state;
            location = point;
            if (Enabled) Handler?.Invoke();
        }
    }

    [Flags]
    public enum UISwipeGestureRecognizerDirection { Right = 1, Left = 2, Up = 4, Down = 8 }

    public class UISwipeGestureRecognizer : UIGestureRecognizer
    {
        public UISwipeGestureRecognizer(Action<UISwipeGestureRecognizer> action) => Handler = () => action(this);
        public UISwipeGestureRecognizerDirection Direction { get; set; } = UISwipeGestureRecognizerDirection.Right;
        public uint NumberOfTouchesRequired { get; set; } = 1;
    }

    public class UIPanGestureRecognizer : UIGestureRecognizer
    {
        public UIPanGestureRecognizer(Action<UIPanGestureRecognizer> action) => Handler = () => action(this);
        public uint MaximumNumberOfTouches { get; set; } = uint.MaxValue;
    }
}
