// Stand-in for MiniJSON (the one-file JSON reader/writer Unity projects bundle): Json.Serialize and
// Json.Deserialize handed on to System.Text.Json. Deserialize gives Dictionary<string, object>,
// List<object>, string, bool, null, and numbers as int (when they fit; callers unbox stored counts as (int)),
// else long, else double. Input that is not JSON gives null, as MiniJSON does.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// quotes as \" and text as it is, not \u0022 and \uXXXX
		private static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try
			{
				using (var document = JsonDocument.Parse(json))
				{
					return ToObject(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj, s_Options);
		}

		private static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (var property in element.EnumerateObject())
						dict[property.Name] = ToObject(property.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (var item in element.EnumerateArray())
						list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int intValue;
					long longValue;
					if (element.TryGetInt32(out intValue))
						return intValue;
					if (element.TryGetInt64(out longValue))
						return longValue;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}
