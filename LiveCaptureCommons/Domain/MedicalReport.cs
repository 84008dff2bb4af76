/*
 * A doctor's report on a measurement: its date, read and written through UtcDateTimeConverter, the
 * free-text notes, and the reporting doctor as a User.
 */
using System;
using Newtonsoft.Json;
using LiveCaptureCommons.Helpers;

namespace LiveCaptureCommons.Domain
{
    public class MedicalReport : DomainBase
    {
        private DateTime date;
        private string notes;
        private User doctor;

        [JsonProperty("date")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime Date
        {
            get => date;
            set => date = value;
        }

        [JsonProperty("notes")]
        public string Notes
        {
            get => notes;
            set => notes = value;
        }

        [JsonProperty("doctor")]
        public User Doctor
        {
            get => doctor;
            set => doctor = value;
        }
    }
}
