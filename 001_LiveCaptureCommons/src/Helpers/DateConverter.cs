/*
 * Json.NET date converter whose WriteJson override returns without writing anything.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LiveCaptureCommons.Helpers
{
	public class DateConverter: DateTimeConverterBase
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
		}
	}
}
