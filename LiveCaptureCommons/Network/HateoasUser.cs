/*
 * Single-user result: the JSON member "principal" is read into a User through the Principal
 * setter.
 */
using LiveCaptureCommons.Domain;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Network
{
    /// <summary>
    /// Represents HATEOAS user result.
    /// </summary>

    public class HateoasUser
    {
        #region "Properties"

        private User principal;

        /// <summary>
        /// User.
        /// </summary>

        [JsonProperty("principal")]
        public User Principal
        {
            set { principal = value; }
        }

        #endregion
    }
}
