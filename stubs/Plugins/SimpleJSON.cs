// Stand-in for SimpleJSON (no registry serves it): JSON.Parse and the node's Count, indexers and
// string conversion that the game uses, over System.Text.Json.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		public static JSONNode Parse(string json) {
			return new JSONNode(JsonDocument.Parse(json).RootElement);
		}
	}

	public class JSONNode {
		readonly JsonElement element;

		internal JSONNode(JsonElement element) {
			this.element = element;
		}

		public int Count {
			get {
				if (element.ValueKind == JsonValueKind.Array) {
					return element.GetArrayLength();
				}
				return element.ValueKind == JsonValueKind.Object ? element.EnumerateObject().Count() : 0;
			}
		}

		public JSONNode this[int index] {
			get { return new JSONNode(element[index]); }
		}

		/// <summary>A missing key gives an empty node, which converts to null.</summary>
		public JSONNode this[string key] {
			get { return new JSONNode(element.TryGetProperty(key, out JsonElement value) ? value : default); }
		}

		public static implicit operator string(JSONNode node) {
			if (node.element.ValueKind == JsonValueKind.String) {
				return node.element.GetString();
			}
			return node.element.ValueKind == JsonValueKind.Undefined ? null : node.element.GetRawText();
		}
	}
}
