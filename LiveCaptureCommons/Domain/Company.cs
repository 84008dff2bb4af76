/*
 * Holds a company's name and logo string under the JSON names name and logo, plus the inherited
 * id.
 */
using Newtonsoft.Json;
namespace LiveCaptureCommons.Domain
{
    public class Company : DomainBase
    {
        private string name;
        private string logo;

        [JsonProperty("name")]
        public string Name { set => name = value; }
        [JsonProperty("logo")]
        public string Logo { set => logo = value; }
    }
}
