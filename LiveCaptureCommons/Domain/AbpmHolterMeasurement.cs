/*
 * Holds one ambulatory blood-pressure reading as short values: sequence number, time, systolic,
 * diastolic, heart rate, mode and error code. Every setter goes through DomainBase.SetProperty, so
 * a changed value raises PropertyChanged with the property's name and an equal value raises
 * nothing.
 */
using System;
using LiveCaptureCommons.Helpers;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
	public class AbpmHolterMeasurement : DomainBase
	{
		private short sequenceNumber;
		private DateTime recordingDateTime;
		private short systolic;
		private short diastolic;
		private short heartRate;
		private short mode;
		private short errorCode;

		[JsonProperty("sequenceNumber")]
		public short SequenceNumber
		{
			get => sequenceNumber;

			set => SetProperty(ref sequenceNumber, value);
		}


		/// <summary>
		/// The recording time is read from and written to JSON through UtcDateTimeConverter instead
		/// of Newtonsoft's default date handling.
		/// </summary>
		[JsonProperty("recordingDateTime")]
		[JsonConverter(typeof(UtcDateTimeConverter))]
		public DateTime RecordingDateTime
		{
			get => recordingDateTime;
			set => SetProperty(ref recordingDateTime, value);
		}

		[JsonProperty("systolic")]
		public short Systolic
		{
			get => systolic;

			set => SetProperty(ref systolic, value);
		}

		[JsonProperty("diastolic")]
		public short Diastolic
		{
			get => diastolic;
			set => SetProperty(ref diastolic, value);
		}

		[JsonProperty("heartRate")]
		public short HeartRate
		{
			get => heartRate;
			set => SetProperty(ref heartRate, value);
		}
		[JsonProperty("mode")]
		public short Mode
		{
			get => mode;
			set => SetProperty(ref mode, value);
		}
		[JsonProperty("errorCode")]
		public short ErrorCode
		{
			get => errorCode;
			set => SetProperty(ref errorCode, value);
		}
	}
}
