// Replacement for the SimpleJSON script, which no registry serves, written from GameStatic's calls
// only. JSON.Parse hands the parsing to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON {

    public class JSONNode {
        public JSONArray AsArray {
            get { return this as JSONArray; }
        }

        public JSONClass AsObject {
            get { return this as JSONClass; }
        }
    }

    public class JSONArray : JSONNode {
        private List<JSONNode> items = new List<JSONNode>();

        public int Count {
            get { return items.Count; }
        }

        public void Add(JSONNode node) {
            items.Add(node);
        }

        public override string ToString() {
            return "[" + string.Join(",", items) + "]";
        }
    }

    public class JSONClass : JSONNode {
        private List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

        /// <summary>
        /// In this stub, adding a key that is already present keeps both pairs, whereas
        /// SimpleJSON's JSONClass replaces the value under that key.
        /// </summary>
        public void Add(string key, JSONNode node) {
            items.Add(new KeyValuePair<string, JSONNode>(key, node));
        }

        public override string ToString() {
            return "{" + string.Join(",", items.Select(p => JsonSerializer.Serialize(p.Key) + ":" + p.Value)) + "}";
        }
    }

    public class JSONData : JSONNode {
        internal string json;

        public JSONData(string value) {
            json = JsonSerializer.Serialize(value);
        }

        public JSONData(int value) {
            json = value.ToString();
        }

        public override string ToString() {
            return json;
        }
    }

    public static class JSON {
        // An empty text holds no node, so it gives null.
        public static JSONNode Parse(string text) {
            return text == string.Empty ? null : from(JsonDocument.Parse(text).RootElement);
        }

        private static JSONNode from(JsonElement element) {
            if (element.ValueKind == JsonValueKind.Array) {
                JSONArray array = new JSONArray();
                foreach (JsonElement item in element.EnumerateArray()) {
                    array.Add(from(item));
                }
                return array;
            }
            if (element.ValueKind == JsonValueKind.Object) {
                JSONClass obj = new JSONClass();
                foreach (JsonProperty property in element.EnumerateObject()) {
                    obj.Add(property.Name, from(property.Value));
                }
                return obj;
            }
            return new JSONData(0) { json = element.GetRawText() };
        }
    }
}
