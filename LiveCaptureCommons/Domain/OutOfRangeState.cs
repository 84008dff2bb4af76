/*
 * A state of an out-of-range alert, with a name and a code from JSON.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class OutOfRangeState : DomainBase
    {
        /// <summary>
        /// Fixed identifiers for the assigned, closed and opened states, for comparison with a
        /// state's Id inherited from DomainBase.
        /// </summary>
        public const string ID_ASSIGNED = "6da93fb4-278b-4c4d-b3da-233d15f20b4a";
        public const string ID_CLOSED = "9f1fe87d-50e3-46c4-8f55-ef07f999d3de";
        public const string ID_OPENED = "fe434d83-79bc-47d6-bd5e-79420d7b088d";


        private string name;
        private string code;

        [JsonProperty("name")]
        public string Name
        {
            get => name;
            set => name = value;
        }

        [JsonProperty("code")]
        public string Code
        {
            get => code;
            set => code = value;
        }
    }
}
