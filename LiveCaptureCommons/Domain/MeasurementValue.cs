/*
 * Holds one nullable number of a given measurement type inside a measurement, together with unit
 * text and a converted figure obtained from UnitConversionService.
 */
using LiveCaptureCommons.ViewServices;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MeasurementValue : DomainBase
    {
        private decimal? measurementValue;
        private MeasurementType _measurementType;
        private bool isMandatory;

        [JsonProperty("value")]
        public decimal? Value
        {
            get => measurementValue;
            set => measurementValue = value;
        }

        [JsonProperty("measurementType")]
        public MeasurementType MeasurementType
        {
            get => _measurementType;
            set => _measurementType = value;
        }

        /// <summary>
        /// The unit text is looked up by the value's magnitude, and a null value is looked up as 0.
        /// </summary>
        public string MeasurementUnit => UnitConversionService.FindDescriptionByTypeAndMagnitude
            (UnitType.MEASUREMENT_VALUE, Value ?? 0);

        /// <summary>
        /// A null value yields 0 without calling the service; otherwise the value is passed as both
        /// arguments to ConvertValue.
        /// </summary>
        [JsonIgnore]
        public decimal ConvertedValue => Value == null ? 0 :
            UnitConversionService.ConvertValue((decimal)Value, (decimal)Value);

        /// <summary>
        /// Stores the given number unchanged as Value.
        /// </summary>
        public void SetConvertedValue(decimal value) => Value = value;

        /// <summary>
        /// Set to true on the values Measurement's calculations append; excluded from JSON.
        /// </summary>
        [JsonIgnore]
        public bool IsMandatory
        {
            get => isMandatory;
            set => isMandatory = value;
        }
    }
}
