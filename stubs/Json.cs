// Stand-ins for JsonFx (JsonWriter, JsonReader) and SimpleJSON (JSON.Parse, JSONNode), which NuGet
// doesn't serve: both hand on to System.Text.Json.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace JsonFx.Json
{
	public static class JsonWriter
	{
		internal static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string Serialize (object value) => JsonSerializer.Serialize (value, value.GetType (), options);
	}

	public static class JsonReader
	{
		public static T Deserialize<T> (string json) => JsonSerializer.Deserialize<T> (json, JsonWriter.options);
	}
}

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse (string json) => new JSONNode (JsonNode.Parse (json));
	}

	public class JSONNode
	{
		readonly JsonNode node;

		public JSONNode (JsonNode node) => this.node = node;

		public JSONNode this[string key] => new JSONNode ((node as JsonObject)?[key]);
		public JSONNode this[int index] => new JSONNode ((node as JsonArray)?[index]);
		public double AsDouble => double.TryParse (ToString (), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : 0;

		public override string ToString () => node?.ToString () ?? "";

		public static implicit operator string (JSONNode n) => n?.ToString ();
	}
}
