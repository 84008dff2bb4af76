using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Bluetooth;
using LiveCaptureCommons.Extensions;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Interfaces;
using LiveCaptureCommons.VALNEVIA;

namespace LiveCapture.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to application events from iOS.
    [ Register ( "AppDelegate" ) ]
    public class AppDelegate : FormsApplicationDelegate
    {
        // Readies Forms, hands each platform service to the shared code and loads the app.
        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            Forms.Init();

            ExceptionExtension.Logger = new LoggerService();
            LiveCaptureCommons.Cache.CacheManager.Service = new PreferencesService();
            AppStoreHelper.Service = new AppStoreService();
            DeviceHelper.Service = new DeviceService();
            EcgPdfExportHelper.Service = new EcgPdfExportService();
            DependencyService.Register<IDeviceService, DeviceService>();
            DependencyService.Register<IEcgPdfExportService, EcgPdfExportService>();
            DependencyService.Register<ILocaleService, LocaleService>();
            DependencyService.Register<INetworkService, NetworkService>();
            DependencyService.Register<ILSScaleFormula, LSScaleFormulaService>();
            DependencyService.Register<ISpirobankSmart, SpirobankSmartService>();
            DependencyService.Register<IBluetoothEcgService, BluetoothEcgService>();

            LoadApplication(new App());
            System.Console.WriteLine("LiveCapture started: " + Xamarin.Forms.Application.Current.GetType().FullName);

            return base.FinishedLaunching(app, options);
        }
    }
}
