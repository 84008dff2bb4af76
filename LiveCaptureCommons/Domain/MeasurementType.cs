/*
 * Names a kind of measured value with its colour and owning category, as exchanged in JSON, and
 * supplies the display name used to sort and show values.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MeasurementType : DomainBase
    {
        private string name;
        private string code;
        private string color;
        private MeasurementCategory _measurementCategory;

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

        [JsonProperty("measurementCategory")]
        public MeasurementCategory MeasurementCategory
        {
            get => _measurementCategory;
            set => _measurementCategory = value;
        }

        [JsonIgnore]
        public string TranslatedName
        {
            get
            {
                // Every case yields Name's own text, so the result equals Name, null included.
                switch (Name)
                {
                    case "Systole":
                        return "Systole";
                    default:
                        return Name;
                }
            }
        }
    }
}
