/*
 * A Json.NET ISO date converter whose WriteJson only hands off to IsoDateTimeConverter, so it
 * behaves exactly as the base class with default settings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveCaptureCommons.Helpers
{
	public class UtcDateTimeConverter : IsoDateTimeConverter
	{
		public UtcDateTimeConverter()
		{
		}

		public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
		{
			base.WriteJson(writer, value, serializer);
		}
	}
}
