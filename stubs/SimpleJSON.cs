// Stand-in for the SimpleJSON library (not served by NuGet): the members AddAdsIds calls, parsing
// through System.Text.Json. A missing key reads as null, and as 0 through AsInt.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        internal readonly JsonNode node;

        internal JSONNode(JsonNode node) { this.node = node; }

        public JSONNode this[string key]
        {
            get { return new JSONNode(node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode value) ? value : null); }
        }

        public JSONNode this[int index]
        {
            get { return new JSONNode(node is JsonArray a && index >= 0 && index < a.Count ? a[index] : null); }
        }

        public string Value
        {
            get { return node is JsonValue v && v.TryGetValue(out string s) ? s : node?.ToJsonString(); }
        }

        public int AsInt { get { return double.TryParse(Value, out double d) ? (int)d : 0; } }
        public JSONArray AsArray { get { return node is JsonArray a ? new JSONArray(a) : null; } }

        public static implicit operator string(JSONNode n) { return n?.Value; }
    }

    public class JSONArray : JSONNode
    {
        internal JSONArray(JsonArray array) : base(array) { }

        public int Count { get { return ((JsonArray)node).Count; } }
    }

    public static class JSON
    {
        /// <summary>
        /// Throws on text that is not JSON.
        /// </summary>
        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonNode.Parse(aJSON)); }
    }
}
