// Stands in for the SimpleJSON library: the parser and the node members that the scripts call,
// handing the parsing on to System.Text.Json. A missing key or index reads as 0.
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JsonDocument.Parse(aJSON).RootElement);
        }
    }

    public class JSONNode
    {
        readonly JsonElement m_Element;

        public JSONNode(JsonElement element)
        {
            m_Element = element;
        }

        public JSONNode this[string aKey]
        {
            get { return new JSONNode(m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(aKey, out JsonElement value) ? value : default); }
        }

        public JSONNode this[int aIndex]
        {
            get { return new JSONNode(aIndex >= 0 && aIndex < Count && m_Element.ValueKind == JsonValueKind.Array ? m_Element[aIndex] : default); }
        }

        public int AsInt
        {
            get { return m_Element.ValueKind == JsonValueKind.Number ? (int)m_Element.GetDouble() : 0; }
        }

        public int Count
        {
            get
            {
                switch (m_Element.ValueKind)
                {
                    case JsonValueKind.Array: return m_Element.GetArrayLength();
                    case JsonValueKind.Object: return m_Element.EnumerateObject().Count();
                    default: return 0;
                }
            }
        }
    }
}
