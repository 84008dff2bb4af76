/*
 * Carries the context of one recording: patient and device identifiers as strings, a holter value,
 * the recording time, free notes and the measurement itself. Each member maps one-to-one to a
 * camelCase JSON property.
 */
using System;
using LiveCaptureCommons.Helpers;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class MeasurementMetadata : DomainBase
    {
        private string patientId;
        private string deviceId;
        private AbpmHolterValue abpmHolterValue;
        private DateTime recordingDateTime;
        private string notes;
        private Measurement measurement;

        [JsonProperty("patientId")]
        public string PatientId
        {
            get => patientId;
            set => patientId = value;
        }

        [JsonProperty("deviceId")]
        public string DeviceId
        {
            get => deviceId;
            set => deviceId = value;
        }

        [JsonProperty("abpmHolterValue")]
        public AbpmHolterValue AbpmHolterValue
        {
            get => abpmHolterValue;
            set => abpmHolterValue = value;
        }

        /// <summary>
        /// Uses UtcDateTimeConverter, like Measurement.Date, instead of the default date handling.
        /// </summary>
        [JsonProperty("recordingDateTime")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime RecordingDateTime
        {
            get => recordingDateTime;
            set => recordingDateTime = value;
        }

        [JsonProperty("notes")]
        public string Notes
        {
            get => notes;
            set => notes = value;
        }

        /// <summary>
        /// The measurement is nested as a whole object, so its values, category and patient travel
        /// with the metadata.
        /// </summary>
        [JsonProperty("measurement")]
        public Measurement Measurement
        {
            get => measurement;
            set => measurement = value;
        }
    }
}
