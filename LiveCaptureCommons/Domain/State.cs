/*
 * A state or province with a display name and a short code, both mapped to JSON keys.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class State : DomainBase
    {
        #region Fields

        private string _name;
        private string _code;

        #endregion

        #region Properties

        [JsonProperty("name")]
        public string Name { set => _name = value; get => _name; }

        /// <summary>
        /// User.BirthCityAndProvince shows this code in parentheses after the birth city name.
        /// </summary>
        [JsonProperty("code")]
        public string Code { set => _code = value; get => _code; }

        #endregion
    }
}
