// Stand-in for MiniJSON (the JSON reader shipped with the Facebook SDK, also used bare as `Json`):
// text is parsed by LitJson and handed back in MiniJSON's shape (Dictionary<string, object>,
// List<object>, long, double, bool, string, null). Invalid JSON gives null.
using System.Collections.Generic;
using LitJson;

public static class Json
{
	public static object Deserialize(string json)
	{
		if (json == null)
			return null;

		try
		{
			return Convert(JsonMapper.ToObject(json));
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object Convert(JsonData data)
	{
		if (data == null)
			return null;

		switch (data.GetJsonType())
		{
			case JsonType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (string key in data.Keys)
					dict[key] = Convert(data[key]);
				return dict;
			case JsonType.Array:
				List<object> list = new List<object>();
				for (int i = 0; i < data.Count; i++)
					list.Add(Convert(data[i]));
				return list;
			case JsonType.String: return (string)data;
			case JsonType.Int: return (long)(int)data;
			case JsonType.Long: return (long)data;
			case JsonType.Double: return (double)data;
			case JsonType.Boolean: return (bool)data;
			default: return null;
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return global::Json.Deserialize(json);
		}
	}
}
