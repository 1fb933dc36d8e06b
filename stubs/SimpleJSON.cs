// Stand-in for SimpleJSON's JSONNode: parsing is handed on to System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        JsonNode node;

        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode { node = JsonNode.Parse(aJSON) };
        }

        public override string ToString()
        {
            return node.ToJsonString();
        }
    }
}
