/*
 * Marks one span within a recording: start and end times in seconds and the voltage at each end in
 * millivolts, as decimals mapped one-to-one to JSON properties.
 */
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MedicalReportMeasure : DomainBase
    {
        /// <summary>
        /// Nothing relates start to end, so the values are kept exactly as sent, whichever is
        /// larger.
        /// </summary>
        private decimal startSec;
        private decimal endSec;
        private decimal startMilliVolt;
        private decimal endMilliVolt;
        
        [JsonProperty("startSec")]
        public decimal StartSec
        {
            get => startSec;
            set => startSec = value;
        }
        
        [JsonProperty("endSec")]
        public decimal EndSec
        {
            get => endSec;
            set => endSec = value;
        }
        
        [JsonProperty("startMilliVolt")]
        public decimal StartMilliVolt
        {
            get => startMilliVolt;
            set => startMilliVolt = value;
        }
        
        [JsonProperty("endMilliVolt")]
        public decimal EndMilliVolt
        {
            get => endMilliVolt;
            set => endMilliVolt = value;
        }
    }
}
