/*
 * Json.NET date converter that writes a date as "yyyy-MM-dd" and reads it back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveCaptureCommons.Helpers
{
	/// <summary>
	/// Converts DateTime values to and from JSON strings in "yyyy-MM-dd" form under the invariant
	/// culture; reading accepts a null token, a token the reader already parsed as a date, or a
	/// string, and drops any time of day.
	/// </summary>
	public class DateConverter: DateTimeConverterBase
	{
		private const string FORMAT = "yyyy-MM-dd";

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteValue(((System.DateTime)value).ToString(FORMAT, System.Globalization.CultureInfo.InvariantCulture));
		}

		public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
		{
			// A JSON null becomes default(DateTime), which is DateTime.MinValue, not null.
			if (reader.Value == null)
				return default(System.DateTime);
			if (reader.Value is System.DateTime date)
				return date.Date;
			// Any string DateTime.Parse accepts works here, not only FORMAT; a token that is
			// neither null, a date nor a string fails the cast.
			return System.DateTime.Parse((string)reader.Value, System.Globalization.CultureInfo.InvariantCulture).Date;
		}
	}
}
