/*
 * Extra personal data for a user: a domicile address plus four nested places (birth state, birth
 * city, city and domicile city), each mapped to its own JSON key.
 */
namespace LiveCaptureCommons.Domain
{
    using Newtonsoft.Json;

    public class UserDetail : DomainBase
    {
        #region Fields

        private string _domicileAddress;
        private State _birthState;
        private City _birthCity;
        private City _city;
        private City _domicileCity;

        #endregion

        #region Properties

        [JsonProperty("domicileAddress")]
        public string DomicileAddress { set => _domicileAddress = value; get => _domicileAddress; }

        /// <summary>
        /// User.BirthCityAndProvince reads Code from this and Name from BirthCity, so both must be
        /// set before that property is used.
        /// </summary>
        [JsonProperty("birthState")]
        public State BirthState { set => _birthState = value; get => _birthState; }

        [JsonProperty("birthCity")]
        public City BirthCity { set => _birthCity = value; get => _birthCity; }

        [JsonProperty("city")]
        public City City { set => _city = value; get => _city; }

        [JsonProperty("domicileCity")]
        public City DomicileCity { set => _domicileCity = value; get => _domicileCity; }
        
        #endregion
    }
}
