/*
 * Patient record whose properties are write-only, so Json.NET can fill them when deserializing but
 * nothing outside can read them back.
 */
using System;
using Newtonsoft.Json;

namespace LiveCaptureCommons.Helpers
{
	public class HolterPatientData
	{
		private string id;
		private string firstName;
		private string lastName;
		private string email;
		private DateTime recordingTime;

		public string Id
		{
			set => id = value;
		}

		public string FirstName
		{
			set => firstName = value;
		}

		public string LastName
		{
			set => lastName = value;
		}

		public string Email
		{
			set => email = value;
		}

		/// <summary>
		/// The converter attribute covers only RecordingTime, and the other properties use default
		/// conversion.
		/// </summary>
		[JsonConverter(typeof(UtcDateTimeConverter))]
		public DateTime RecordingTime
		{
			set => recordingTime = value;
		}
	}
}
