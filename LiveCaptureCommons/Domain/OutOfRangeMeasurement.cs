/*
 * Wraps the single measurement value that an out-of-range alert refers to, as received in JSON
 * under measurementValue.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class OutOfRangeMeasurement : DomainBase
    {
        private MeasurementValue measurementValue;

        [JsonProperty("measurementValue")]
        public MeasurementValue MeasurementValue
        {
            get => measurementValue;
            set => measurementValue = value;
        }
    }
}
