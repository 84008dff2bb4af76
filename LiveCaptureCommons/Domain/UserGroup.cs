/*
 * A named group of users with a logo string and its owning company, all mapped to JSON keys; User
 * keeps a list of these.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class UserGroup : DomainBase
    {
        #region Fields

        private string _name;
        /// <summary>
        /// Kept as a plain string; UserGroupLogo carries a logo string of the same type next to a
        /// group.
        /// </summary>
        private string _logo;
        private Company _company;

        #endregion

        #region Properties

        [JsonProperty("name")]
        public string Name { set => _name = value; get => _name; }

        [JsonProperty("logo")]
        public string Logo { set => _logo = value; get => _logo; }

        [JsonProperty("company")]
        public Company Company { set => _company = value; get => _company; }

        #endregion
    }
}
