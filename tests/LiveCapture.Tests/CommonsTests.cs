using System.Collections.Generic;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Exceptions;
using LiveCaptureCommons.Helpers;
using LiveCaptureCommons.Helpers.Ecg;
using LiveCaptureCommons.ViewServices;
using Newtonsoft.Json;
using Xunit;

public class CommonsTests
{
    static MeasurementValue Value(string code, decimal value) =>
        new MeasurementValue { Value = value, MeasurementType = new MeasurementType { Code = code } };

    [Fact]
    public void CalculateAppendsBloodPressureMeanAndBmi()
    {
        var types = new List<MeasurementType> { new MeasurementType { Id = MeasurementTypeService.A_ID }, new MeasurementType { Id = MeasurementTypeService.D_ID } };
        var bp = new Measurement { MeasurementCategory = new MeasurementCategory { Id = MeasurementCategoryService.DIASTOLE_SYSTOLE_CATEGORY_ID },
            MeasurementValues = new List<MeasurementValue> { Value(MeasurementTypeService.SYSTOLE_CODE, 120), Value(MeasurementTypeService.DIASTOLE_CODE, 90) } };
        bp.Calculate(types);
        Assert.Equal(100m, bp.MeasurementValues[2].Value);
        var bmi = new Measurement { MeasurementCategory = new MeasurementCategory { Id = MeasurementCategoryService.BMI_CATEGORY_ID },
            MeasurementValues = new List<MeasurementValue> { Value(MeasurementTypeService.WEIGHT_CODE, 100), Value(MeasurementTypeService.HEIGHT_CODE, 200) } };
        bmi.Calculate(types);
        Assert.Equal(25m, bmi.MeasurementValues[2].Value);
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
        interval.SetTimeStart("07:30");
        interval.SetInterval("15");
        Assert.Equal(new System.TimeSpan(7, 30, 0), interval.TimeStart);
        Assert.Equal(15, interval.Interval);
        Assert.Equal("DeviceNotFound", new AbpmException(AbpmException.Type.DeviceNotFound).Message);
        Assert.Equal("You need to login first", LiveCaptureCommons.Extensions.DescriptionExtension.Description(LoginException.Code.LoginNeeded));
    }

    [Fact]
    public void Abx12PacketsParseIntoLeads()
    {
        var bytes = new List<byte>();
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
        for (int i = 0; i < start.Length; i++) if (i != 1) sum += start[i];
        Assert.Equal(sum, start[1]);
    }

    [Fact]
    public void PagedListTakesPagingFromJsonAndValuesConvert()
    {
        var json = "{\"content\":[{\"username\":\"ann\"}],\"totalPages\":3,\"totalElements\":21,\"size\":10,\"number\":1,\"numberOfElements\":10,\"first\":false,\"last\":false}";
        var page = JsonConvert.DeserializeObject<LiveCaptureCommons.Network.RestBase<User>>(json);
        var list = new PagedList<User>();
        list.SetPaging(page);
        Assert.Equal(new[] { 3, 21, 10, 1 }, new[] { list.TotalPages, list.TotalElements, list.Size, list.Number });
        Assert.False(list.First);
        Assert.Equal(12.5m, Value("x", 12.5m).ConvertedValue);
        Assert.Equal(0m, new MeasurementValue().ConvertedValue);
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
        AppStoreHelper.Service = store;
        AppStoreHelper.OpenAppStore();
        Assert.Equal("open", store.Called);
        AppStoreHelper.RateApp();
        Assert.Equal("rate", store.Called);
    }
}
