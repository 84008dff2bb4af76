/*
 * Body data for a user (sex, height and weight) mapped to JSON keys.
 */
namespace LiveCaptureCommons.Domain
{
    using Newtonsoft.Json;

    public class UserInfo : DomainBase
    {
        #region Fields

        private Sex _sex;
        /// <summary>
        /// Nullable, so an absent or null JSON value stays null instead of turning into 0; no unit
        /// is kept with either value.
        /// </summary>
        private decimal? _height;
        private decimal? _weight;

        #endregion

        #region Properties

        [JsonProperty("sex")]
        public Sex Sex { set => _sex = value; get => _sex; }

        [JsonProperty("height")]
        public decimal? Height { set => _height = value; get => _height; }

        [JsonProperty("weight")]
        public decimal? Weight { set => _weight = value; get => _weight; }

        #endregion
    }
}
