/*
 * Structured notes for a report: a description, extra text, a status string and a list of marked
 * spans, each mapped to a JSON property.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MedicalReportNotes : DomainBase
    {
        private string description;
        private string extra;
        private string status;
        /// <summary>
        /// Stays null until it is assigned or deserialized; nothing here creates an empty list.
        /// </summary>
        private List<MedicalReportMeasure> measures;

        [JsonProperty("description")]
        public string Description
        {
            get => description;
            set => description = value;
        }

        [JsonProperty("extra")]
        public string Extra
        {
            get => extra;
            set => extra = value;
        }

        [JsonProperty("status")]
        public string Status
        {
            get => status;
            set => status = value;
        }
        
        [JsonProperty("measures")]
        public List<MedicalReportMeasure> Measures
        {
            get => measures;
            set => measures = value;
        }
    }
    
}
