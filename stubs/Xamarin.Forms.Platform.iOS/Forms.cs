/*
 * Stand-in for Xamarin.Forms.Platform.iOS, the iOS platform part of Xamarin.Forms, which needs the
 * iOS host this machine lacks. Forms.Init does for the real Xamarin.Forms core what the platform
 * does: sets Device.PlatformServices and Device.Info, registers the renderers, effects and
 * dependencies that the assemblies export, and the (empty) system resources. Renderers are
 * created for their element by Platform.CreateRenderer; they have no native drawing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using UIKit;
using Xamarin.Forms.Internals;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(Xamarin.Forms.Platform.iOS.EntryRenderer))]

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }
}

namespace Xamarin.Forms.Platform.iOS
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            if (IsInitialized) return;
            Device.PlatformServices = new IOSPlatformServices();
            Device.Info = new IOSDeviceInfo();
            // The idiom is always Phone in this stub, unlike Xamarin.Forms, which picks Phone or
            // Tablet from the device.
            Device.SetIdiom(TargetIdiom.Phone);
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            DependencyService.Register<ISystemResourcesProvider, IOSSystemResources>();
            IsInitialized = true;
        }

        private class IOSSystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class IOSDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(UIScreen.MainScreen.Bounds.Width * 3, UIScreen.MainScreen.Bounds.Height * 3);
            public override Size ScaledScreenSize => new Size(UIScreen.MainScreen.Bounds.Width, UIScreen.MainScreen.Bounds.Height);
            /// <summary>
            /// The scale is fixed at 3 in this stub, unlike Xamarin.Forms, which reads the screen's
            /// own scale.
            /// </summary>
            public override double ScalingFactor => 3;
        }

        private class IOSPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public string RuntimePlatform => Device.iOS;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            /// <summary>
            /// The action runs at once on the calling thread in this stub, unlike Xamarin.Forms,
            /// which queues it on the main thread.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => new TimerTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input)
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }
            public Color GetNamedColor(string name) => Color.Default;
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size == NamedSize.Micro ? 12 : size == NamedSize.Small ? 14 : size == NamedSize.Large ? 22 : 17;
            /// <summary>
            /// Every native size is 0 by 0 in this stub, unlike Xamarin.Forms, which measures the
            /// native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
                await new HttpClient().GetStreamAsync(uri);
            /// <summary>
            /// This stub throws, unlike Xamarin.Forms, which returns the app's isolated storage.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => UIApplication.SharedApplication.OpenUrl(NSUrl.FromString(uri.AbsoluteUri));
            public void QuitApplication() { }
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }
        }

        private class TimerTicker : Ticker
        {
            private Timer timer;
            /// <summary>
            /// Ticks come from a 16 ms thread-pool timer in this stub, unlike Xamarin.Forms, which
            /// uses the display link on the main thread.
            /// </summary>
            protected override void EnableTimer() => timer = new Timer(_ => SendSignals(), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }
    }

    public class FormsApplicationDelegate : UIApplicationDelegate
    {
        public Application Application { get; private set; }

        protected void LoadApplication(Application application)
        {
            // This stub only sets the current application, unlike Xamarin.Forms, which also builds
            // the window and its root view controller.
            Application.Current = Application = application ?? throw new ArgumentNullException(nameof(application));
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        /// <summary>
        /// Creates the renderer registered for the element's type (or its nearest base) and gives it the element.
        /// </summary>
        public static IVisualElementRenderer CreateRenderer(VisualElement element)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element);
            // An element with no registered renderer gives null in this stub, unlike
            // Xamarin.Forms, which falls back to a default renderer.
            renderer?.SetElement(element);
            return renderer;
        }
    }

    /// <summary>
    /// Gives the element's effects the native view and control, as the platform does.
    /// </summary>
    public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
    {
        public TElement Element { get; private set; }
        VisualElement IVisualElementRenderer.Element => Element;
        public UIView NativeView => this;

        public void SetElement(VisualElement element)
        {
            var old = Element;
            if (old != null) old.PropertyChanged -= OnElementPropertyChanged;
            Element = (TElement)element;
            Element.PropertyChanged += OnElementPropertyChanged;
            OnElementChanged(new ElementChangedEventArgs<TElement>(old, Element));
            Element.EffectControlProvider = this;
        }

        protected virtual UIView NativeControl => this;

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            if (!(effect is PlatformEffect platformEffect)) return;
            typeof(PlatformEffect<UIView, UIView>).GetProperty(nameof(platformEffect.Container)).SetValue(platformEffect, this);
            typeof(PlatformEffect<UIView, UIView>).GetProperty(nameof(platformEffect.Control)).SetValue(platformEffect, NativeControl);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }
        protected virtual void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
    {
        public TNativeView Control { get; private set; }
        protected void SetNativeControl(TNativeView control) => Control = control;
        protected override UIView NativeControl => (UIView)Control ?? this;
    }

    public class EntryRenderer : ViewRenderer<Entry, UITextField>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e) =>
            SetNativeControl(new UITextField { Text = e.NewElement.Text, SecureTextEntry = e.NewElement.IsPassword });

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Entry.IsPasswordProperty.PropertyName)
                Control.SecureTextEntry = Element.IsPassword;
        }
    }

    public class ListViewRenderer : ViewRenderer<ListView, UIView> { }

    public class PageRenderer : UIViewController, IVisualElementRenderer
    {
        public VisualElement Element { get; private set; }
        public void SetElement(VisualElement element) => Element = element;
    }

    /// <summary>
    /// The tab bar of a TabbedPage: one page renderer for each child page.
    /// </summary>
    public class TabbedRenderer : UITabBarController, IVisualElementRenderer
    {
        public VisualElement Element { get; private set; }

        public void SetElement(VisualElement element)
        {
            Element = element;
            // Each child gets a PageRenderer whatever renderer is registered for it, unlike
            // Xamarin.Forms, which creates the child's own registered renderer.
            ViewControllers = ((TabbedPage)element).Children.Select(child =>
            {
                var page = new PageRenderer();
                page.SetElement(child);
                return (UIViewController)page;
            }).ToArray();
        }
    }

    public abstract class PlatformEffect : PlatformEffect<UIView, UIView>
    {
    }
}
