/*
 * One band inside a Range, with its own minimum and maximum, a name and a level, each mapped to a
 * JSON property.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class RangeItem : DomainBase
    {
        private decimal min;
        private decimal max;
        private string name;
        private RangeItemLevel rangeItemLevel;

        /// <summary>
        /// Taken as sent; nothing here checks that Min does not exceed Max or that the band lies
        /// inside its Range.
        /// </summary>
        [JsonProperty("min")]
        public decimal Min { get => min; set => min = value; }

        [JsonProperty("max")]
        public decimal Max { get => max; set => max = value; }

        [JsonProperty("name")]
        public string Name { get => name; set => name = value; }

        [JsonProperty("rangeItemLevel")]
        public RangeItemLevel RangeItemLevel { get => rangeItemLevel; set => rangeItemLevel = value; }
    }
}
