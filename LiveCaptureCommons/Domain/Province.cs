/*
 * A named province as received in JSON, carrying only its name beyond DomainBase's members.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class Province : DomainBase
    {
        private string name;

        [JsonProperty("name")]
        public string Name
        {
            get => name;
            set => name = value;
        }
    }
}
