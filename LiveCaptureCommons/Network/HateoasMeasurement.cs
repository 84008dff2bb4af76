/*
 * Measurement list result: the overriding Items reads the JSON array "measurements" into a field
 * of its own, separate from the base class's field.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Represents HATEOAS measurement results.
    /// </summary>
    public class HateoasMeasurement : HateoasBase<Measurement>
    {
        #region "Properties"

        private List<Measurement> measurements;

        [JsonProperty("measurements")]
        public override List<Measurement> Items
        {
            set
            {
                this.measurements = value;
            }
        }

        #endregion
    }
}
