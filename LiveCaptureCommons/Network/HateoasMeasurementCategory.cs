/*
 * Measurement category list result: the overriding Items binds the JSON array
 * "measurementCategories" and keeps the list in this class's own field, not the base class's.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Represents HATEOAS measurement category results.
    /// </summary>
    public class HateoasMeasurementCategory : HateoasBase<MeasurementCategory>
    {
        #region "Properties"

        private List<MeasurementCategory> measurementCategories;

        [JsonProperty("measurementCategories")]
        public override List<MeasurementCategory> Items
        {
            set
            {
                this.measurementCategories = value;
            }
        }

        #endregion
    }
}
