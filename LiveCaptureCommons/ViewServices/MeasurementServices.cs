/*
 * Ids of the measurement categories whose values Measurement.Calculate derives, and ids and codes of
 * the measurement types those derivations read and append, as the backend holds them.
 */
namespace LiveCaptureCommons.ViewServices
{
    public static class MeasurementCategoryService
    {
        public const string DIASTOLE_SYSTOLE_CATEGORY_ID = "1";
        public const string BMI_CATEGORY_ID = "2";
        public const string BRM_CATEGORY_ID = "3";
    }

    public static class MeasurementTypeService
    {
        /// <summary>
        /// Type of the appended blood-pressure average.
        /// </summary>
        public const string A_ID = "10";
        /// <summary>
        /// Type of the appended BMI or BRM value.
        /// </summary>
        public const string D_ID = "11";

        public const string SYSTOLE_CODE = "systole";
        public const string DIASTOLE_CODE = "diastole";
        public const string WEIGHT_CODE = "weight";
        public const string HEIGHT_CODE = "height";
    }

    public enum UnitType
    {
        MEASUREMENT_VALUE
    }

    /// <summary>
    /// A measurement value is kept in the unit its type is recorded in, so it converts to itself
    /// and carries no unit text of its own.
    /// </summary>
    public static class UnitConversionService
    {
        public static string FindDescriptionByTypeAndMagnitude(UnitType type, decimal magnitude) => string.Empty;

        public static decimal ConvertValue(decimal value, decimal magnitude) => value;
    }
}
