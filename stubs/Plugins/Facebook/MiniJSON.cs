// Stands in for Facebook.MiniJSON (the JSON helper shipped with the Facebook SDK): hands the text
// on to Newtonsoft.Json, giving Dictionary<string, object>, List<object>, string, long, double,
// bool or null as MiniJSON does.
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize (string json) {
			if (json == null) return null;
			try {
				return Convert(JsonConvert.DeserializeObject<JToken>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }));
			} catch (JsonException) {
				return null;
			}
		}

		public static string Serialize (object obj) {
			return JsonConvert.SerializeObject(obj);
		}

		static object Convert (JToken token) {
			switch (token.Type) {
			case JTokenType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JProperty p in ((JObject)token).Properties()) dict[p.Name] = Convert(p.Value);
				return dict;
			case JTokenType.Array:
				List<object> list = new List<object>();
				foreach (JToken item in (JArray)token) list.Add(Convert(item));
				return list;
			case JTokenType.Integer:
				return token.Value<long>();
			case JTokenType.Float:
				return token.Value<double>();
			default:
				return token is JValue ? ((JValue)token).Value : null;
			}
		}
	}
}
