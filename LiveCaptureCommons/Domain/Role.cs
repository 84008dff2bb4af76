/*
 * A role exchanged as JSON, holding just a name under the "name" key on top of what DomainBase
 * supplies.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class Role : DomainBase
    {
        #region Fields

        private string _name;

        #endregion

        #region Properties

        [JsonProperty("name")]
        public string Name { set => _name = value; get => _name; }

        #endregion
    }
}
