/*
 * Checks LiveCaptureCommons code without launching the app or a server: measurement calculations,
 * JSON and time parsing, exception texts, the ABX12 ECG parser, chart touch marking and the store
 * helper. Two tests replace static services, Translator.Service and AppStoreHelper.Service, and
 * those stay replaced for the rest of the process.
 */
using System.Collections.Generic;
using System.Linq;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Helpers.Ecg;
using LiveCaptureCommons.ViewServices;
using Newtonsoft.Json;
using Xunit;

public class CommonsTests
{
    /// <summary>
    /// Ties a value to its type by code alone; Calculate finds the values it needs by these codes.
    /// </summary>
    static MeasurementValue Value(string code, decimal value) =>
        new MeasurementValue { Value = value, MeasurementType = new MeasurementType { Code = code } };

    [Fact]
    public void CalculateAppendsBloodPressureMeanAndBmi()
    {
        var types = new List<MeasurementType> { new MeasurementType { Id = MeasurementTypeService.A_ID }, new MeasurementType { Id = MeasurementTypeService.D_ID } };
        var bp = new Measurement { MeasurementCategory = new MeasurementCategory { Id = MeasurementCategoryService.DIASTOLE_SYSTOLE_CATEGORY_ID },
            MeasurementValues = new List<MeasurementValue> { Value(MeasurementTypeService.SYSTOLE_CODE, 120), Value(MeasurementTypeService.DIASTOLE_CODE, 90) } };
        // Systole 120 and diastole 90 give a mean of (120 + 2 × 90) / 3 = 100, appended as the
        // third value.
        bp.Calculate(types);
        Assert.Equal(100m, bp.MeasurementValues[2].Value);
        var bmi = new Measurement { MeasurementCategory = new MeasurementCategory { Id = MeasurementCategoryService.BMI_CATEGORY_ID },
            MeasurementValues = new List<MeasurementValue> { Value(MeasurementTypeService.WEIGHT_CODE, 100), Value(MeasurementTypeService.HEIGHT_CODE, 200) } };
        bmi.Calculate(types);
        // 100 kg and 200 cm give 100 / 2² = 25.
        Assert.Equal(25m, bmi.MeasurementValues[2].Value);

        // BRM takes the user's height whatever the order of the values.
        var man = new User { BirthDate = System.DateTime.Now.AddDays(-(40 * 365 + 10)), UserInfo = new UserInfo { Height = 180, Sex = Sex.Male } };
        // 40 × 365 + 10 days covers the leap days in 40 years, so the patient is 40 whatever today
        // is. The height value given is 30, far from the user's 180.
        foreach (var order in new[] { new[] { MeasurementTypeService.WEIGHT_CODE, MeasurementTypeService.HEIGHT_CODE }, new[] { MeasurementTypeService.HEIGHT_CODE, MeasurementTypeService.WEIGHT_CODE } })
        {
            var brm = new Measurement { Patient = man, MeasurementCategory = new MeasurementCategory { Id = MeasurementCategoryService.BRM_CATEGORY_ID },
                MeasurementValues = order.Select(code => Value(code, code == MeasurementTypeService.WEIGHT_CODE ? 80 : 30)).ToList() };
            brm.Calculate(types);
            // Rounded to three places before comparing.
            Assert.Equal(604.132m, System.Math.Round(brm.MeasurementValues[2].Value.Value, 3));
        }
    }

    [Fact]
    public void UserBirthDateRoundTripsThroughJson()
    {
        var user = new User { BirthDate = new System.DateTime(1980, 5, 17), WorkingGroup = new UserGroup { Id = "7" } };
        var back = JsonConvert.DeserializeObject<User>(JsonConvert.SerializeObject(user));
        Assert.Equal(user.BirthDate, back.BirthDate);
        Assert.Equal("7", back.WorkingGroup.Id);
    }

    [Fact]
    public void HolterIntervalParsesTimesAndExceptionsDescribeTheirCode()
    {
        var interval = new HolterInterval();
        // "07:30" parses as hours and minutes, and "22:15:30" below as hours, minutes and seconds.
        interval.SetTimeStart("07:30");
        interval.SetInterval("15");
        Assert.Equal(new System.TimeSpan(7, 30, 0), interval.TimeStart);
        interval.SetTimeEnd("22:15:30");
        Assert.Equal(new System.TimeSpan(22, 15, 30), interval.TimeEnd);
        // "8" and "1.02:00" don't count as times: each sets TimeEnd to zero, replacing the
        // 22:15:30 set before.
        foreach (var notATime in new[] { "8", "1.02:00" })
        {
            interval.SetTimeEnd(notATime);
            Assert.Equal(System.TimeSpan.Zero, interval.TimeEnd);
        }
        Assert.Equal(15, interval.Interval);
        Assert.Equal("DeviceNotFound", new AbpmException(AbpmException.Type.DeviceNotFound).Message);
        // The exception message is the enum member's name, and the login code's description is its
        // text.
        Assert.Equal("You need to login first", LiveCaptureCommons.Extensions.DescriptionExtension.Description(LoginException.Code.LoginNeeded));
    }

    [Fact]
    public void Abx12PacketsParseIntoLeads()
    {
        var bytes = new List<byte>();
        // Three packets of PACKAGE_LENGTH bytes. Packet s holds s × 10 + ch at offset 6 + 2 × ch
        // for channels 0 to 7 and zero elsewhere, so channel 2 reads 2, 12, 22.
        for (short s = 0; s < 3; s++)
        {
            var packet = new byte[EcgAbx12Helper.PACKAGE_LENGTH];
            for (int ch = 0; ch < 8; ch++) { packet[6 + 2 * ch] = (byte)(s * 10 + ch); }
            bytes.AddRange(packet);
        }
        var helper = new EcgAbx12Helper { EcgDataRangeMax = 500 };
        helper.ParseData(bytes);
        Assert.Equal(3, helper.GetNumberOfSamples());
        Assert.Equal(new double[] { 2, 12, 22 }, helper.Leads[2]);
        byte[] start = helper.CreateStartCommandPackage();
        Assert.Equal(0x02, start[0]);
        byte sum = 0;
        // Byte 1 is the checksum: the sum of every other byte, wrapping at 256.
        for (int i = 0; i < start.Length; i++) if (i != 1) sum += start[i];
        Assert.Equal(sum, start[1]);

        // Real time on a new helper hands the caller the calibrated leads: V1 2 gives 39 * 200 µV.
        var leads = EcgProtocolTests.TwelveLeads();
        // A fresh helper is given only the first packet.
        new EcgAbx12Helper { EcgDataRangeMax = 500 }.ParseRealTimeData(bytes.GetRange(0, EcgAbx12Helper.PACKAGE_LENGTH).ToArray(), ref leads);
        Assert.Equal(new[] { 7.8 }, leads[2].Select(v => System.Math.Round(v, 6)));

        // One package of 2 samples expected: a block of filler covers the first one's gap, then
        // the real samples fill in with none added.
        var gaps = new EcgAbx12Helper { EcgDataRangeMax = 10, Packages = 1, EcgData = bytes.GetRange(0, EcgAbx12Helper.PACKAGE_LENGTH).ToArray() };
        gaps.ParseData();
        gaps.ParseData();
        Assert.Equal(4, gaps.GetNumberOfSamples());
        gaps.ParseData();
        Assert.Equal(5, gaps.GetNumberOfSamples());
        gaps.Clear();
        Assert.Equal(0, gaps.GetNumberOfSamples());
    }

    [Fact]
    public void ValuesConvert()
    {
        // Here ConvertedValue equals Value, and a value with no Value converts to 0.
        Assert.Equal(12.5m, Value("x", 12.5m).ConvertedValue);
        Assert.Equal(0m, new MeasurementValue().ConvertedValue);
    }

    /// <summary>
    /// A translator that returns each key unchanged and knows one category, blood_pressure, with an
    /// upper limit of 140 mmHg.
    /// </summary>
    class Names : LiveCaptureCommons.ITranslateService
    {
        public object GetContext() => null;
        public string Translate(string key) => key;
        public string Get(string key) => key;
        public List<LiveCaptureCommons.MandatoryMeasurementField> GetMeasurementCategories() => new List<LiveCaptureCommons.MandatoryMeasurementField> {
            new LiveCaptureCommons.MandatoryMeasurementField { MeasurementCategoryCode = "blood_pressure", UpperLimit = "140",
                MeasurementCategoryUnit = new LiveCaptureCommons.MeasurementCategoryUnit { MeasurementCategoryUnitCode = "mmHg" } } };
    }

    [Fact]
    public void AChartTouchMarksTheSeriesItHitsPastTheOnesItMisses()
    {
        // Replaces the process-wide translator the chart code reads.
        LiveCaptureCommons.Translator.Service = new Names();
        var model = new OxyPlot.PlotModel();
        model.Axes.Add(new OxyPlot.Axes.LinearAxis { Position = OxyPlot.Axes.AxisPosition.Bottom, Minimum = 0, Maximum = 300 });
        model.Axes.Add(new OxyPlot.Axes.LinearAxis { Position = OxyPlot.Axes.AxisPosition.Left, Minimum = 0, Maximum = 200 });
        // Three flat lines from x 100 to 200: above at 160, normal at 100 and below at 40. Tags
        // take the form bp-category-setting.
        foreach (var (setting, y) in new[] { ("above", 160), ("normal", 100), ("below", 40) })
        {
            var line = new OxyPlot.Series.LineSeries { Tag = "bp-blood_pressure-" + setting };
            line.Points.Add(new OxyPlot.DataPoint(100, y));
            line.Points.Add(new OxyPlot.DataPoint(200, y));
            model.Series.Add(line);
        }
        LiveCaptureCommons.ChartHelper.HandleTouch(model, default);
        // Rendering once at 600 by 400 lays out the axes, so Transform can map data points to
        // screen points.
        OxyPlot.SvgExporter.ExportToString(model, 600, 400, false);
        var seen = new Dictionary<double, string>();
        foreach (var y in new[] { 40, 160 })
        {
            // Each touch is at data x 200, the right end of the lines, at the height of one line.
            var touch = new OxyPlot.OxyTouchEventArgs { Position = model.Axes[0].Transform(200, y, model.Axes[1]) };
            model.HandleTouchStarted(null, touch);
            model.HandleTouchCompleted(null, touch);
            // Records the ellipse's text, or else each annotation's type name.
            seen[y] = string.Join(" ", model.Annotations.Select(a => a is OxyPlot.Annotations.EllipseAnnotation e ? e.Text : a.GetType().Name));
        }
        // The 40 line gets ↓ and the 160 line gets ↑. Each touch leaves exactly three annotations,
        // so those of the first touch are gone by the second.
        Assert.Equal("↓ RectangleAnnotation PolylineAnnotation", seen[40]);
        Assert.Equal("↑ RectangleAnnotation PolylineAnnotation", seen[160]);
    }

    class Store : LiveCaptureCommons.Interfaces.IAppStore
    {
        public string Called;
        public void RateApp() => Called = "rate";
        public void OpenStore() => Called = "open";
    }

    [Fact]
    public void AppStoreHelperReachesTheService()
    {
        var store = new Store();
        // The static Service is replaced, so the helper's calls reach this fake from now on.
        AppStoreHelper.Service = store;
        AppStoreHelper.OpenAppStore();
        Assert.Equal("open", store.Called);
        AppStoreHelper.RateApp();
        Assert.Equal("rate", store.Called);
    }
}
