/*
 * Groups one ambulatory recording: day and night start and end times, an optional morning start
 * and the list of measurements, with change notification from DomainBase. RecordingDateTime is
 * marked JsonIgnore, so it is never read from or written to JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Domain
{
	[JsonObject("abpmHolterValue")]
	public class AbpmHolterValue : DomainBase
	{
		private TimeSpan dayStartTime;
		private TimeSpan dayEndTime;
		private TimeSpan nightStartTime;
		private TimeSpan nightEndTime;
		/// <summary>
		/// Null means there is no morning start, and setting null when it is already null raises no
		/// event.
		/// </summary>
		private TimeSpan? morningStartTime;
		private DateTime recordingDateTime;
		private List<AbpmHolterMeasurement> abpmHolterMeasurements;

		[JsonProperty("dayStartTime")]
		public TimeSpan DayStartTime
		{
			get => dayStartTime;

			set => SetProperty(ref dayStartTime, value);
		}

		[JsonProperty("dayEndTime")]
		public TimeSpan DayEndTime
		{
			get => dayEndTime;
			set => SetProperty(ref dayEndTime, value);
		}

		[JsonProperty("nightStartTime")]
		public TimeSpan NightStartTime
		{
			get => nightStartTime;

			set => SetProperty(ref nightStartTime, value);
		}

		[JsonProperty("nightEndTime")]
		public TimeSpan NightEndTime
		{
			get => nightEndTime;
			set => SetProperty(ref nightEndTime, value);
		}

		[JsonProperty("morningStartTime")]
		public TimeSpan? MorningStartTime
		{
			get => morningStartTime;
			set => SetProperty(ref morningStartTime, value);
		}

		[JsonIgnore]
		public DateTime RecordingDateTime
		{
			get => recordingDateTime;
			set => SetProperty(ref recordingDateTime, value);
		}

		/// <summary>
		/// SetProperty compares lists by reference, so adding to or removing from the current list
		/// raises no PropertyChanged; only assigning another list does.
		/// </summary>
		[JsonProperty("abpmHolterMeasurements")]
		public List<AbpmHolterMeasurement> AbpmHolterMeasurements
		{
			get => abpmHolterMeasurements;
			set => SetProperty(ref abpmHolterMeasurements, value);
		}
	}
}
