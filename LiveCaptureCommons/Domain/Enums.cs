/*
 * Declares enumerations shared across the app for device kinds, units, languages, on/off choices,
 * out-of-range levels and the outcome of saving a measurement.
 */
using Newtonsoft.Json;
using OxyPlot.Series;

namespace LiveCaptureCommons.Domain
{
    /// <summary>
    /// Enums that begin with Unknown = -1 push the first real member to 0, so here A is 0 and B is
    /// 1.
    /// </summary>
    public enum AbpmTypes
    {
        Unknown = -1,
        A,
        B
    }

	/// <summary>
	/// Newtonsoft.Json writes Sex as the EnumMember text, "M" or "F", instead of the member name or
	/// number, and reads those strings back.
	/// </summary>
	[JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum Sex
    {
        [System.Runtime.Serialization.EnumMember(Value = "M")]
        Male,
        [System.Runtime.Serialization.EnumMember(Value = "F")]
        Female
    }

    public enum BloodPressureTypes
    {
        BP01,
        BP02
    }

    public enum EcgTypes
    {
        Unknown = -1,
        Usb,
        Bluetooth
    }

    /// <summary>
    /// Yes is 0 and No is 1, so an unset Enable value reads as Yes.
    /// </summary>
    public enum Enable { 
        Yes,
        No
    }

    public enum GlucoseAndCholesterolUnits
    {
        Unknown = -1,
        mg_dL,
        mmol_L
    }

    public enum Languages
    {
        Unknown = -1,
        English,
        Italian,
        /// <summary>
        /// Default follows Italian and so has the value 2.
        /// </summary>
        Default,
    }

    public enum MeasurementSaveStates
    {
        Saved,
        CannotSave,
        CannotSaveOutOfRange,
        AlreadySaved,
        SavedOffline
    }

    public enum OutOfRangeType
    {
        Below,
        Normal,
        Above
    }

    public enum PulseOximeterTypes
    {
        OX01,
        OX02
    }

    public enum TemperatureUnits
    {
        Unknown = -1,
        F,
        C
    }

    public enum WeightScaleTypes
    {
        SC01,
        SC02
    }

    public enum WeightUnits
    {
        Unknown = -1,
        Kg,
        Lb,
        St
    }
}
