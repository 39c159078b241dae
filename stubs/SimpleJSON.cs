// Stand-in for the SimpleJSON parser: hands parsing on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON;

public static class JSON
{
    public static JSONNode Parse(string text) => new JSONNode(JsonDocument.Parse(text).RootElement);
}

public class JSONNode
{
    JsonElement m_Element;
    public JSONNode(JsonElement element) => m_Element = element;

    public JSONNode this[string key] => new JSONNode(m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(key, out JsonElement value) ? value : default);
    /// <summary>
    /// Only a JSON true gives true; SimpleJSON's AsBool also parses strings.
    /// </summary>
    public bool AsBool => m_Element.ValueKind == JsonValueKind.True;
}
