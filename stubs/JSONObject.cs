// Small replacement for the JSONObject library, parsing with System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

public class JSONObject
{
	readonly JsonElement m_element;

	/// <summary>
	/// maxDepth, storeExcessLevels and strict are ignored in this stub, unlike the library.
	/// </summary>
	public JSONObject(string str, int maxDepth, bool storeExcessLevels, bool strict) : this(JsonDocument.Parse(str).RootElement) { }

	JSONObject(JsonElement element) { m_element = element; }

	public JSONObject this[string key] => m_element.TryGetProperty(key, out JsonElement value) ? new JSONObject(value) : null;

	public List<JSONObject> list => m_element.EnumerateArray().Select(e => new JSONObject(e)).ToList();

	public string str => m_element.GetString();

	public override string ToString() => m_element.GetRawText();
}
