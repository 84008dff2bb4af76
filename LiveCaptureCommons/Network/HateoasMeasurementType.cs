/*
 * Measurement type list result: the overriding Items binds the JSON array "measurementTypes" and
 * keeps the list in this class's own field, not the base class's.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Represents HATEOAS measurement type results.
    /// </summary>
    public class HateoasMeasurementType : HateoasBase<MeasurementType>
    {
        #region "Properties"

        private List<MeasurementType> measurementTypes;

        [JsonProperty("measurementTypes")]
        public override List<MeasurementType> Items
        {
            set
            {
                this.measurementTypes = value;
            }
        }

        #endregion
    }
}
