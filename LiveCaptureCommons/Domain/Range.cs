/*
 * A named pair of bounds for one measurement type, split into named sub-ranges, each with its own
 * bounds and level, all read from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class Range : DomainBase
    {
        private decimal min;
        private decimal max;
        private string name;
        private List<RangeItem> rangeItems;
        private MeasurementType measurementType;

        /// <summary>
        /// Bounds are kept as sent, with no check that Min does not exceed Max.
        /// </summary>
        [JsonProperty("min")]
        public decimal Min { get => min; set => min = value; }

        [JsonProperty("max")]
        public decimal Max { get => max; set => max = value; }

        [JsonProperty("name")]
        public string Name { get => name; set => name = value; }

        [JsonProperty("rangeItems")]
        public List<RangeItem> RangeItems { get => rangeItems; set => rangeItems = value; }

        [JsonProperty("measurementType")]
        public MeasurementType MeasurementType { get => measurementType; set => measurementType = value; }

        /// <summary>
        /// Get-only and excluded from JSON, so deserialization never fills this or ConvertedMax.
        /// </summary>
        [JsonIgnore]
        public decimal ConvertedMin { get; }

        [JsonIgnore]
        public decimal ConvertedMax { get; }
    }
}
