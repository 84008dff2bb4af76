/*
 * Launches the app through its real entry point against the Xamarin.iOS stubs and checks what its
 * iOS services, PDF export and renderers give back. AppHost's static constructor fills a temporary
 * folder, points the app's preferences, home and accessories at it through environment variables,
 * then invokes the entry point; every test class calls AppHost.Start, in its constructor or its
 * test, so that this has happened first. The launched App, DependencyService,
 * UIApplication.SharedApplication and the console are process-wide, so all classes here share the
 * "app" collection and run one after another. Rendered bitmaps are judged by counting pixels whose
 * red component is under 80.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ExternalAccessory;
using LiveCapture.Controls;
using LiveCapture.Effects;
using LiveCapture.iOS.Dependency;
using LiveCapture.iOS.Renderers;
using LiveCaptureCommons.Bluetooth;
using LiveCaptureCommons.Cache;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Extensions;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Helpers.Ecg;
using LiveCaptureCommons.Interfaces;
using LiveCaptureCommons.VALNEVIA;
using SkiaSharp;
using StoreKit;
using UIKit;
using Xamarin.Forms;
using Xunit;
using XPlatform = Xamarin.Forms.Platform.iOS.Platform;

// Starts the program once through its entry point, with its preferences and accessories in a
// temporary folder: an SR-med recorder fed two made-up packets and a spirometer.
static class AppHost
{
    /// <summary>
    /// One folder per process, created when AppHost initialises; all files and paths below live in
    /// it.
    /// </summary>
    public static readonly string Folder = Directory.CreateTempSubdirectory("livecapture").FullName;
    /// <summary>
    /// Two identical packets from EcgProtocolTests.SrmPacket, whose lambda gives the channel
    /// argument at even indices and 0 at odd ones. BluetoothEcgTests expects these exact bytes back
    /// from acquisition and cuts them into 6003-byte packets.
    /// </summary>
    public static readonly byte[] SrmStream = EcgProtocolTests.SrmPacket((index, channel) => index % 2 == 0 ? channel : 0)
        .Concat(EcgProtocolTests.SrmPacket((index, channel) => index % 2 == 0 ? channel : 0)).ToArray();

    /// <summary>
    /// Runs once per process, on the first use of any AppHost member. If it throws, every later use
    /// of AppHost throws TypeInitializationException, so a failed launch fails all tests here.
    /// </summary>
    static AppHost()
    {
        // Set before the entry point runs, so the app launched below reads them; AppStartTests
        // looks for saved preferences in the defaults file.
        Environment.SetEnvironmentVariable("LIVECAPTURE_DEFAULTS", Path.Combine(Folder, "defaults"));
        Environment.SetEnvironmentVariable("LIVECAPTURE_HOME", Folder);
        File.WriteAllBytes(Path.Combine(Folder, "srm.bin"), SrmStream);
        // Entries are separated by ';' and each one has the form name|protocol|file. The SR-med
        // entry points at srm.bin, written just above.
        Environment.SetEnvironmentVariable("LIVECAPTURE_ACCESSORIES", $"SR-med ECG|de.sr-med|{Folder}/srm.bin;Spirobank|com.mir.spirobank|{Folder}/none");
        // The entry point is invoked by reflection with an empty argument array, and the
        // constructor only completes once it returns.
        typeof(LiveCapture.iOS.AppDelegate).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
    }

    /// <summary>
    /// Has no body: calling it forces the static constructor to run first. That makes the app
    /// launched before the caller continues, and it launches only once however many tests call it.
    /// </summary>
    public static void Start() { }

    public static EcgData Ecg(int seconds) => new EcgData
    {
        SamplesPerSecond = 500,
        LeadNames = new[] { "I", "II" },
        Waves = new[] { 0, 1 }.Select(lead => Enumerable.Range(0, seconds * 500).Select(i => Math.Sin(i / 40.0 + lead)).ToArray()).ToArray()
    };

    /// <summary>
    /// 25 mm per second and 10 mm per millivolt, the usual ECG paper speed and gain.
    /// </summary>
    public static EcgSettings Settings() => new EcgSettings { MmSec = 25, MmPerMVolt = 10 };

    /// <summary>
    /// A pixel is dark when its red component is under 80 of 255. The lead-name check further on
    /// uses the looser bound red &lt; 200.
    /// </summary>
    public static bool Dark(SKBitmap bitmap, int x, int y) => bitmap.GetPixel(x, y).Red < 80;

    /// <summary>
    /// Walks every pixel by one index i, with x = i % Width and y = i / Width. On a 375-wide
    /// bitmap, i = 400 is pixel (25, 1).
    /// </summary>
    public static int DarkPixels(SKBitmap bitmap) =>
        Enumerable.Range(0, bitmap.Width * bitmap.Height).Count(i => Dark(bitmap, i % bitmap.Width, i / bitmap.Width));

    /// <summary>
    /// Top to bottom. The renderer test compares columns before and after a pan to see how far the
    /// trace moved.
    /// </summary>
    public static bool[] DarkColumn(SKBitmap bitmap, int x) => Enumerable.Range(0, bitmap.Height).Select(y => Dark(bitmap, x, y)).ToArray();
}

/// <summary>
/// The tests share one launched app and its static services, so this collection is kept from
/// running alongside any other. Its classes run one at a time.
/// </summary>
[CollectionDefinition("app", DisableParallelization = true)]
public class AppCollection { }

[Collection("app")]
public class AppStartTests
{
    [Fact]
    public void MainLoadsTheAppAndHandsTheStoreAndPreferences()
    {
        // Launches the app if no earlier test has.
        AppHost.Start();
        Assert.IsType<LiveCapture.App>(Xamarin.Forms.Application.Current);

        // ReviewsRequested is process-wide, so the check is relative to the count before these
        // calls: together they must add exactly one request. OpenAppStore's URL is read from the
        // end of OpenedUrls, which keeps every URL opened so far.
        int reviews = SKStoreReviewController.ReviewsRequested;
        AppStoreHelper.RateApp();
        AppStoreHelper.OpenAppStore();
        Assert.Equal(reviews + 1, SKStoreReviewController.ReviewsRequested);
        Assert.StartsWith("https://apps.apple.com/", UIApplication.SharedApplication.OpenedUrls.Last());

        // The saved credentials must appear as a username=demo line in the file named by
        // LIVECAPTURE_DEFAULTS.
        CacheManager.SaveUserCredentials("demo", "secret", true);
        Assert.Contains("username=demo", File.ReadAllLines(Path.Combine(AppHost.Folder, "defaults")));

        // A logged exception reaches NLog's configured target, the console.
        var console = Console.Out;
        // Console output is captured for the Log call only. Console.Out is restored in finally, so
        // a throwing Log can't leave later output redirected.
        var output = new StringWriter();
        Console.SetOut(output);
        try { new InvalidOperationException("made-up fault").Log(typeof(AppStartTests)); }
        finally { Console.SetOut(console); }
        // The expected line gives the level, the app's logger service, the type passed to Log,
        // then the exception type and message.
        Assert.Contains("ERROR LiveCapture.iOS.Dependency.LoggerService AppStartTests System.InvalidOperationException: made-up fault", output.ToString());
    }
}

[Collection("app")]
public class DependencyServiceTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one.
    /// </summary>
    public DependencyServiceTests() => AppHost.Start();

    [Fact]
    public void PreferencesGiveTheValueSetOrTheDefault()
    {
        // Keys that were never set fall back to the default passed in; GetBoolean("flag") is
        // called with no default at all.
        var preferences = CacheManager.Service;
        preferences.SetInteger("count", 7);
        preferences.SetBoolean("flag", true);
        Assert.Equal(7, preferences.GetInteger("count", 3));
        Assert.True(preferences.GetBoolean("flag"));
        Assert.Equal(3, preferences.GetInteger("absent", 3));
        Assert.True(preferences.GetBoolean("absent", true));
        Assert.Equal("none", preferences.GetString("absent", "none"));
    }

    [Fact]
    public void DeviceLocaleAndNetworkAnswerFromThisMachine()
    {
        var device = DependencyService.Get<IDeviceService>();
        Assert.False(string.IsNullOrEmpty(device.GetUniqueId()));
        // A DeviceService built directly must give the same id as the registered one, so the id
        // can't depend on the instance.
        Assert.Equal(device.GetUniqueId(), new DeviceService().GetUniqueId());
        Assert.Equal(CultureInfo.CurrentCulture.Name, DependencyService.Get<ILocaleService>().GetSystemCultureInfo().Name);
        var network = DependencyService.Get<INetworkService>();
        // Online and air mode must disagree, so exactly one of them is true on this machine.
        Assert.NotEqual(network.IsOnline(), network.IsOnAirMode());
    }

    [Fact]
    public void BodyCompositionFollowsSexAthleteAndImpedance()
    {
        var formula = DependencyService.Get<ILSScaleFormula>();
        // The arguments are read as the expected values use them: height 180, weight 80, age 30,
        // male, not athlete, impedance 500. The term 180² / 500 = 64.8 feeds both water and
        // muscle.
        var man = formula.CalculateBodyCompositionData(180, 80, 30, true, false, 500);
        // Water: 0.372 * 180² / 500 + 3.05 + 0.142 * 80 - 0.069 * 30 = 36.4456 l.
        Assert.Equal(36.4456 / 80 * 100, man.Water, 6);
        // Water is 36.4456 / 80 × 100 ≈ 45.56 %. Fat-free mass is water / 0.732 ≈ 49.79 kg, so fat
        // is (80 − 49.79) / 80 × 100 ≈ 37.76 %.
        Assert.Equal((80 - 36.4456 / 0.732) / 80 * 100, man.Pbf, 6);
        // 0.401 × 64.8 = 25.98; adding 3.825, subtracting 0.071 × 30 = 2.13 and adding 5.102 gives
        // ≈ 32.78.
        Assert.Equal(0.401 * 64.8 + 3.825 - 0.071 * 30 + 5.102, man.Muscle, 6);
        var woman = formula.CalculateBodyCompositionData(180, 80, 30, false, false, 500);
        // Only sex changes, so only the direction of each change is asserted.
        Assert.True(woman.Water < man.Water && woman.Muscle < man.Muscle && woman.Pbf > man.Pbf);
        var athlete = formula.CalculateBodyCompositionData(180, 80, 30, true, true, 500);
        // Only the athlete flag changes from the man above.
        Assert.True(athlete.Pbf > man.Pbf && athlete.Bone < man.Bone);
    }

    /// <summary>
    /// Collects every discovered device in order and keeps the last device reported as connected.
    /// </summary>
    class SpirometerCallback : ISpirobankCallback
    {
        public List<ValneviaDeviceInfo> Found = new List<ValneviaDeviceInfo>();
        public ValneviaBtDevice Connected;
        public void DeviceDiscovered(ValneviaDeviceInfo deviceInfo) => Found.Add(deviceInfo);
        public void DeviceConnected(ValneviaBtDevice btDevice) => Connected = btDevice;
    }

    [Fact]
    public void SpirometerIsDiscoveredAndConnected()
    {
        var spirometer = DependencyService.Get<ISpirobankSmart>();
        var callback = new SpirometerCallback();
        spirometer.SetCallback(callback);
        // Discovery is stopped straight away, so the spirometer must reach the callback before
        // StopDiscovery returns. Single then demands exactly one name beginning with "Spirobank|".
        spirometer.StartDiscovery();
        spirometer.StopDiscovery();
        var found = callback.Found.Single(d => d.NameAndSerialNumber.StartsWith("Spirobank|"));
        spirometer.Connect(found);
        // Connect must have called DeviceConnected before it returns.
        Assert.NotNull(callback.Connected);
        spirometer.Disconnect();
    }
}

[Collection("app")]
public class BluetoothEcgTests
{
    readonly IBluetoothEcgService service;

    public BluetoothEcgTests()
    {
        AppHost.Start();
        service = DependencyService.Get<IBluetoothEcgService>();
        // Initialised with null afresh for each test, since xUnit creates a new instance each
        // time.
        service.Init(null);
    }

    [Fact]
    public async Task AcquiredBytesParseIntoTheLeadsSentUntilCancelled()
    {
        // Only the SR-med accessory counts as paired. Single fails if the spirometer is listed
        // too.
        var device = (await service.GetPairedDevices()).Single();
        Assert.Equal("SR-med ECG", device.Name);
        Assert.True(await service.ConnectAsync(device));
        // The token cancels after 1500 ms. By then the whole of srm.bin must have been read, byte
        // for byte.
        var bytes = await service.AcquireEcgAsync(new CancellationTokenSource(1500));
        Assert.Equal(AppHost.SrmStream, bytes);

        // Integer division drops any trailing bytes that don't fill a whole 6003-byte packet.
        var packets = Enumerable.Range(0, bytes.Length / 6003).Select(i => bytes.Skip(i * 6003).Take(6003).ToArray()).ToList();
        var leads = EcgProtocolTests.TwelveLeads();
        // leads is passed by ref, so the assertions read whatever ParseData leaves in it, whether
        // the same lists or new ones.
        new EcgSRMProtocolHelper().ParseData(packets, ref leads);
        Assert.Equal(500, leads[5].Count);
        Assert.Equal(-5 * 256 * 0.00365 / 2, leads[5][0], 6);

        // The stub accessory's Written holds what the service sent, so its last four bytes are the
        // last command.
        var accessory = (EAAccessory)device.NativeDevice;
        Assert.True(await service.StartEcgHolterRecordingAsync());
        // 0x02 and 0x03 are the ASCII start- and end-of-text bytes, framing "rd".
        Assert.Equal(new byte[] { 2, (byte)'r', (byte)'d', 3 }, accessory.Written.TakeLast(4));
        // The real-time command ends once the recorder has answered, not when it is sent.
        await service.RealTimeEcgAsync();
        // Private fields are read by name through reflection. If a field is renamed, GetField
        // gives null and the test fails with a NullReferenceException, not a compile error.
        var read = (Foundation.NSMutableData)typeof(BluetoothEcgService).GetField("mReadData", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(service);
        Assert.NotEmpty(read.ToArray());

        // The session is taken before CloseConnection, so its streams can be checked whatever the
        // field holds afterwards.
        var session = (EASession)typeof(BluetoothEcgService).GetField("mSession", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(service);
        service.CloseConnection();
        Assert.Equal(Foundation.NSStreamStatus.Closed, session.InputStream.Status);
        Assert.Equal(Foundation.NSStreamStatus.Closed, session.OutputStream.Status);
    }

    [Fact]
    public async Task ConnectingWithoutAnSrMedAccessoryFails()
    {
        // A device with no native accessory and a name that matches none must give false rather
        // than throw.
        Assert.False(await service.ConnectAsync(new BTDevice { Name = "gone" }));
        var spirometer = EAAccessoryManager.SharedAccessoryManager.ConnectedAccessories.Single(a => a.Name == "Spirobank");
        // A real connected accessory that isn't the SR-med also gives false.
        Assert.False(await service.ConnectAsync(new BTDevice { Name = "Spirobank", NativeDevice = spirometer }));
    }
}

[Collection("app")]
public class EcgPdfExportTests
{
    public EcgPdfExportTests() => AppHost.Start();

    /// <summary>
    /// Built afresh each call. Notes is JSON, and the report page must show its description and the
    /// doctor's last name.
    /// </summary>
    static Measurement Measurement() => new Measurement
    {
        Date = new DateTime(2026, 12, 1, 9, 30, 0),
        Patient = new User { FirstName = "Ada", LastName = "Rossi" },
        MedicalReports = new List<MedicalReport>
        {
            new MedicalReport { Date = new DateTime(2026, 12, 2), Doctor = new User { LastName = "Bianchi" }, Notes = "{\"description\":\"Sinus rhythm\",\"status\":\"done\"}" }
        }
    };

    /// <summary>
    /// Each page must carry exactly one image, the ECG, or Single throws. ToList runs inside the
    /// using, so every page is read before the document is disposed.
    /// </summary>
    static List<(string Text, SKBitmap Ecg)> Pages(string path)
    {
        using (var document = UglyToad.PdfPig.PdfDocument.Open(path))
            return document.GetPages().Select(page =>
            {
                page.GetImages().Single().TryGetPng(out var png);
                return (page.Text, SKBitmap.Decode(png));
            }).ToList();
    }

    [Fact]
    public async Task ExportWritesTheHeaderAndTracesAndTheReportWhenAsked()
    {
        var service = DependencyService.Get<IEcgPdfExportService>();
        // The folder is Documents/Ecg under LIVECAPTURE_HOME and exists by the time it is asked
        // for.
        Assert.Equal(Path.Combine(AppHost.Folder, "Documents", "Ecg"), service.GetEcgFolderPath());
        Assert.True(Directory.Exists(service.GetEcgFolderPath()));
        var path = Path.Combine(AppHost.Folder, "ecg.pdf");
        // After the settings come whether to add the report page, and 72, which the first page
        // must print as "72 bpm".
        await service.ExportAsync(path, Measurement(), AppHost.Ecg(15), AppHost.Settings(), false, 72);
        var pages = Pages(path);
        // 15 seconds at ten a page makes two pages.
        Assert.Equal(2, pages.Count);
        Assert.Contains("Ada Rossi", pages[0].Text);
        Assert.Contains("72 bpm", pages[0].Text);
        Assert.DoesNotContain("Sinus rhythm", pages[0].Text);
        // 15 seconds at ten a page: the second page's trace stops halfway.
        int fullPage = AppHost.DarkPixels(pages[0].Ecg), halfPage = AppHost.DarkPixels(pages[1].Ecg);
        Assert.True(halfPage > 0 && halfPage < fullPage * 0.7);

        var withReport = Path.Combine(AppHost.Folder, "report.pdf");
        await service.ExportAsync(withReport, Measurement(), AppHost.Ecg(15), AppHost.Settings(), true, 72);
        pages = Pages(withReport);
        // The report adds a third page after the two trace pages, and that page also carries a
        // trace image.
        Assert.Equal(3, pages.Count);
        Assert.Contains("Sinus rhythm", pages[2].Text);
        Assert.Contains("Bianchi", pages[2].Text);
        Assert.True(AppHost.DarkPixels(pages[2].Ecg) > 0);

        // Twelve leads, each a 2 mV spike (higher than its row) at a time of its own: every trace
        // and name keeps to its row, the other rows show only their flat line there.
        var names = new[] { "I", "II", "III", "aVR", "aVL", "aVF", "V1", "V2", "V3", "V4", "V5", "V6" };
        // Lead k is a Gaussian of height 2 and width 6 samples, centred on sample 250 + 375k. Lead
        // 0 peaks at 0.5 s and lead 11 at sample 4375, 8.75 s. 5000 samples at 500 Hz is 10 s, one
        // page.
        var twelve = new EcgData { SamplesPerSecond = 500, LeadNames = names,
            Waves = names.Select((name, lead) => Enumerable.Range(0, 5000).Select(i => 2 * Math.Exp(-Math.Pow((i - 250 - 375 * lead) / 6.0, 2))).ToArray()).ToArray() };
        var twelvePath = Path.Combine(AppHost.Folder, "twelve.pdf");
        await service.ExportAsync(twelvePath, Measurement(), twelve, AppHost.Settings(), false, 72);
        // Ten seconds fit on one page.
        var ecg = Pages(twelvePath).Single().Ecg;
        // Each lead gets a twelfth of the image height.
        float row = ecg.Height / 12f;
        for (int lead = 0; lead < 12; lead++)
        {
            // peak scales the spike's sample to the bitmap width: on a 1000-pixel-wide image, lead
            // 2 (sample 1000) lands at x = 200. Around that x, every pixel of another row must be
            // light, except those within 3 pixels of that row's middle, where its flat line runs.
            int peak = (250 + 375 * lead) * ecg.Width / 5000;
            // Pixels by their centres, as the row's clip takes them.
            for (float y = 0.5f; y < ecg.Height; y++)
                if ((int)(y / row) != lead && Math.Abs(y - ((int)(y / row) + 0.5f) * row) > 3)
                    Assert.DoesNotContain(Enumerable.Range(peak - 4, 9), x => AppHost.Dark(ecg, x, (int)y));
            // The 2 mV spike is taller than its row, so near its peak it must reach the top 3
            // pixel lines of its own row. It is cut at its own row's edge, not drawn into the row
            // above.
            Assert.Contains(Enumerable.Range((int)(lead * row), 3), y => Enumerable.Range(peak - 2, 5).Any(x => AppHost.Dark(ecg, x, y)));
            // The lead's name: some pixel in x 5 to 14, within the upper half of the row less 3
            // pixels, must be darker than red 200. That is looser than Dark, so thin text still
            // counts.
            Assert.Contains(Enumerable.Range((int)(lead * row), (int)(row / 2) - 3), y => Enumerable.Range(5, 10).Any(x => ecg.GetPixel(x, y).Red < 200));
        }
    }
}

[Collection("app")]
public class RendererTests
{
    public RendererTests() => AppHost.Start();

    [Fact]
    public void EcgViewDrawsAndPansAndSwipesThroughItsRenderer()
    {
        // A 30-second ECG laid out 375 by 200, the size the snapshot must have.
        var view = new EcgView { EcgData = AppHost.Ecg(30), EcgSettings = AppHost.Settings() };
        view.Layout(new Rectangle(0, 0, 375, 200));
        // CreateRenderer must choose SKEcgViewRenderer for an EcgView.
        var renderer = Assert.IsType<SKEcgViewRenderer>(XPlatform.CreateRenderer(view));
        view.InvalidateSurface();
        // The snapshot is taken after InvalidateSurface has redrawn the view.
        var before = SKBitmap.FromImage(view.Snapshot);
        Assert.Equal((375, 200), (before.Width, before.Height));
        Assert.True(AppHost.DarkPixels(before) > 0);

        // A drag of 75 points to the left on the 375 point wide screen moves a fifth of a page on.
        var pan = renderer.GestureRecognizers.OfType<UIPanGestureRecognizer>().Single();
        // From x 200 to 125 is 75 points, and 75 / 375 = 0.2.
        pan.Raise(UIGestureRecognizerState.Began, new CoreGraphics.CGPoint(200, 50));
        pan.Raise(UIGestureRecognizerState.Changed, new CoreGraphics.CGPoint(125, 50));
        // Position is already 0.2 on Changed, before the gesture ends.
        Assert.Equal(0.2, view.Position, 6);
        pan.Raise(UIGestureRecognizerState.Ended, new CoreGraphics.CGPoint(125, 50));
        var after = SKBitmap.FromImage(view.Snapshot);
        // The trace moved left by a fifth of the width: what was at x + 75 is now at x.
        Assert.Equal(AppHost.DarkColumn(before, 175), AppHost.DarkColumn(after, 100));
        // Column 100 must also differ from before, so the equal columns above can't come from an
        // unchanged picture.
        Assert.NotEqual(AppHost.DarkColumn(before, 100), AppHost.DarkColumn(after, 100));

        // Set by the Swiped handler, so it stays null if the event never fires.
        SwipeDirection? swiped = null;
        view.mGestureRecognizer.Swiped += (sender, e) => swiped = e.Direction;
        // Raised as Recognized, which equals Ended, with the default point. The view's recognizer
        // must then report Down.
        renderer.GestureRecognizers.OfType<UISwipeGestureRecognizer>().Single().Raise(UIGestureRecognizerState.Recognized);
        Assert.Equal(SwipeDirection.Down, swiped);
        Assert.Equal(1u, renderer.GestureRecognizers.OfType<UISwipeGestureRecognizer>().Single().NumberOfTouchesRequired);
    }

    [Fact]
    public void PasswordEffectListAndTabbedPageRenderers()
    {
        var entry = new Entry { IsPassword = true };
        entry.Effects.Add(new ShowHideViewEffect());
        // The EntryRenderer's native control is the UITextField the effect works on.
        var field = (UITextField)((Xamarin.Forms.Platform.iOS.EntryRenderer)XPlatform.CreateRenderer(entry)).Control;
        Assert.True(field.SecureTextEntry);
        var button = (UIButton)field.RightView;
        // Each tap of the effect's button toggles the field's secure entry and the button's
        // Selected state; two taps restore both.
        button.SendTouchUpInside();
        Assert.False(field.SecureTextEntry);
        Assert.True(button.Selected);
        button.SendTouchUpInside();
        Assert.True(field.SecureTextEntry);
        // A later change of IsPassword on the entry still reaches the field.
        entry.IsPassword = false;
        Assert.False(field.SecureTextEntry);

        // A CustomListView must get MyListViewRenderer.
        Assert.IsType<MyListViewRenderer>(XPlatform.CreateRenderer(new CustomListView()));

        // The tabbed page keeps a tab bar with a tab for each child page.
        var pageRenderer = Assert.IsType<NoBackSwipePageRenderer>(XPlatform.CreateRenderer(new TabbedPage { Children = { new ContentPage(), new ContentPage() } }));
        // The tabbed page's renderer is a UITabBarController with one view controller for each
        // child page.
        Assert.Equal(2, Assert.IsAssignableFrom<UITabBarController>(pageRenderer).ViewControllers.Length);
        // The stub builds no controller hierarchy, so a navigation controller is set by hand.
        // ViewWillAppear must then disable its back-swipe recognizer.
        pageRenderer.NavigationController = new UINavigationController();
        pageRenderer.ViewWillAppear(true);
        Assert.False(pageRenderer.NavigationController.InteractivePopGestureRecognizer.Enabled);
    }
}
