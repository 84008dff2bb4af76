/*
 * Pairs a Company with a logo string under the JSON names company and logo, and carries no id.
 */
using Newtonsoft.Json;
namespace LiveCaptureCommons.Domain
{
    public class CompanyLogo
    {
        private Company company;
        private string logo;
        [JsonProperty("company")]
        public Company Company { set => company = value; }
        [JsonProperty("logo")]
        public string Logo { set => logo = value; }
    }
}
