/*
 * Carries the sampled signals of one ECG recording: waves, lead names, signal count, sample rate,
 * sample count, recording time and the linked Measurement. Its setters write the fields directly
 * instead of calling SetProperty, so no PropertyChanged is raised.
 */
using System;
using LiveCaptureCommons.Helpers;
using Newtonsoft.Json;
namespace LiveCaptureCommons.Domain
{
    public class EcgData : DomainBase
    {
        private int numberOfSignals;
        private DateTime recordingDateTime;
        private int samplesPerSecond;
        private int numberOfSamples;
        private Measurement measurement;
        private double[][] waves;
        private string[] leadNames;

        [JsonProperty("numberOfSignals")]
        public int NumberOfSignals { set => numberOfSignals = value; }
        [JsonProperty("recordingDateTime")]
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime RecordingDateTime { set => recordingDateTime = value; }
        [JsonProperty("samplesPerSecond")]
        public int SamplesPerSecond { get => samplesPerSecond; set => samplesPerSecond = value; }
        [JsonProperty("numberOfSamples")]
        public int NumberOfSamples { set => numberOfSamples = value; }
        [JsonProperty("measurement")]
        public Measurement Measurement { set => measurement = value; }
        /// <summary>
        /// This is a jagged array, so the inner arrays may differ in length, and the class does not
        /// tie its shape to NumberOfSignals or NumberOfSamples.
        /// </summary>
        [JsonProperty("waves")]
        public double[][] Waves { get => waves; set => waves = value; }
        [JsonProperty("leadNames")]
        public string[] LeadNames { get => leadNames; set => leadNames = value; }
    }
}
