// Stand-in for the JsonFx library's JsonReader (namespace JsonFx.Json): hands on to System.Text.Json.
namespace JsonFx.Json
{
	public class JsonReader
	{
		public static T Deserialize<T>(string value)
		{
			return System.Text.Json.JsonSerializer.Deserialize<T>(value);
		}
	}
}
