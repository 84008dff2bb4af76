/*
 * Holds a city's name and its Province under the JSON names name and province, plus the id
 * inherited from DomainBase.
 */
using Newtonsoft.Json;
namespace LiveCaptureCommons.Domain
{
    public class City : DomainBase
    {
        private string name;
        private Province province;

        [JsonProperty("name")]
        public string Name { set => name = value; get => name; }
        [JsonProperty("province")]
        public Province Province { set => this.province = value; }
    }
}
