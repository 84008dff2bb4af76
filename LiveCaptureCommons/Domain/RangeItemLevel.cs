/*
 * Describes one level of a measurement range as a JSON record: a display name, a sort order, a
 * short code and a color, each stored in a private field behind a plain get/set property.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class RangeItemLevel : DomainBase
    {
        #region Constants

        /// <summary>
        /// Protected, so only this class and its subclasses see these code strings; no property
        /// here checks Code against them.
        /// </summary>
        protected const string CODE_NORMAL = "N";
        protected const string CODE_BELOW = "L";
        protected const string CODE_ABOVE = "U";

        #endregion

        #region Fields

        private string _name;
        private int _order;
        private string _code;
        private string _color;

        #endregion

        #region Properties

        [JsonProperty("name")]
        public string Name { set => _name = value; get => _name; }

        [JsonProperty("order")]
        public int Order { set => _order = value; get => _order; }

        [JsonProperty("code")]
        public string Code { set => _code = value; get => _code; }

        [JsonProperty("color")]
        public string Color { set => _color = value; get => _color; }

        #endregion
    }
}
