/*
 * Describes a group of measurement types as received in JSON: a name, a code and a colour, plus a
 * display name and two grid coordinates that are kept out of serialization.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MeasurementCategory : DomainBase
    {
        private string name;
        private string code;
        private string color;
        private int gridRow;
        private int gridColumn;

        [JsonProperty("name")]
        public string Name
        {
            get => name;
            set => name = value;
        }

        [JsonProperty("code")]
        public string Code
        {
            get => code;
            set => code = value;
        }

        [JsonProperty("color")]
        public string Color
        {
            get => color;
            set => color = value;
        }

        /// <summary>
        /// Maps four known codes to localized resource strings; any other code, null included,
        /// falls back to the server-sent Name.
        /// </summary>
        [JsonIgnore]
        public string TranslatedName => Code switch
        {
            "blood_pressure" => Properties.Resources.measurementCategories_bloodPressure,
            "user_information" => Properties.Resources.measurementCategories_userInformation,
            "temperature" => Properties.Resources.measurementCategories_temperature,
            "oxymeter" => Properties.Resources.measurementCategories_oxymeter,
            _ => Name
        };

        /// <summary>
        /// Layout position only; JsonIgnore keeps it out of the payload, so it is 0 after
        /// deserialization until it is assigned.
        /// </summary>
        [JsonIgnore]
        public int GridRow
        {
            get => gridRow;
            set => gridRow = value;
        }

        [JsonIgnore]
        public int GridColumn
        {
            get => gridColumn;
            set => gridColumn = value;
        }
    }
}
