/*
 * Describes one ECG recording without its samples: patient, device and client ids, recording time,
 * signal count, sample rate, notes, pulse, checksum and the linked Measurement. Its setters assign
 * the fields directly, so unlike the SetProperty-based records it raises no PropertyChanged, and
 * only the inherited Id can be read back.
 */
using System;
using LiveCaptureCommons.Helpers;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
    public class EcgMetaData : DomainBase
    {
        private string patientId;
        private string deviceId;
        private DateTime recordingDateTime;
        private int numberOfSignals;
        private int samplesPerSecond;
        private string notes;
        private decimal pulse;
        private long checksum;
        private string clientId;
        private Measurement measurement;

        [JsonProperty("patientId")]
        public string PatientId { set => patientId = value; }
        [JsonProperty("deviceId")]
        public string DeviceId { set => deviceId = value; }
        /// <summary>
        /// The recording time is read from and written to JSON through UtcDateTimeConverter.
        /// </summary>
        [JsonProperty("recordingDateTime")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime RecordingDateTime { set => recordingDateTime = value; }
        [JsonProperty("numberOfSignals")]
        public int NumberOfSignals { set => numberOfSignals = value; }
        [JsonProperty("samplesPerSecond")]
        public int SamplesPerSecond { set => samplesPerSecond = value; }
        [JsonProperty("notes")]
        public string Notes { set => notes = value; }
        [JsonProperty("pulse")]
        public decimal Pulse { set => pulse = value; }
        /// <summary>
        /// The checksum is stored as given, and nothing in this class computes or checks it.
        /// </summary>
        [JsonProperty("checksum")]
        public long Checksum { set => checksum = value; }
        [JsonProperty("clientId")]
        public string ClientId { set => clientId = value; }
        [JsonProperty("measurement")]
        public Measurement Measurement { set => measurement = value; }
    }
}
