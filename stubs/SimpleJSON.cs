// Stand-in for the SimpleJSON plug-in: a lenient JSON reader and writer. Keys and values may be quoted
// or bare and commas between elements are optional; a missing key or index reads as an empty node,
// and a write to it is dropped. Every value is kept as text.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SimpleJSON
{
    public class JSONNode
    {
        List<string> keys;
        List<JSONNode> items;
        string value = "";

        public JSONNode this[string key]
        {
            get
            {
                // With duplicate keys the first one parsed is read here, while real SimpleJSON
                // keeps one entry per key, the last one parsed.
                int index = keys == null ? -1 : keys.IndexOf(key);
                // A missing key gives a detached node, so reading it yields "" or 0 and setting
                // AsInt on it changes nothing; real SimpleJSON returns a lazy node that adds the
                // key on write.
                return index < 0 ? new JSONNode() : items[index];
            }
        }

        public JSONNode this[int index] { get { return items != null && index >= 0 && index < items.Count ? items[index] : new JSONNode(); } }

        public string Value { get { return value; } }
        public int Count { get { return items == null ? 0 : items.Count; } }

        public int AsInt
        {
            get { return int.TryParse(value, out int number) ? number : 0; }
            set { this.value = value.ToString(); }
        }

        public override string ToString()
        {
            if (items == null) return Quote(value);
            IEnumerable<string> parts = items.Select((item, i) => (keys == null ? "" : Quote(keys[i]) + ":") + item);
            return keys == null ? "[" + string.Join(",", parts) + "]" : "{" + string.Join(",", parts) + "}";
        }

        static string Quote(string text) { return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }

        public static JSONNode Parse(string text)
        {
            int position = 0;
            return Read(text ?? "", ref position);
        }

        static void SkipSpaceAndCommas(string s, ref int p)
        {
            while (p < s.Length && (char.IsWhiteSpace(s[p]) || s[p] == ',')) p++;
        }

        static JSONNode Read(string s, ref int p)
        {
            JSONNode node = new JSONNode();
            SkipSpaceAndCommas(s, ref p);
            if (p >= s.Length) return node;
            char open = s[p];
            if (open == '{' || open == '[')
            {
                p++;
                node.items = new List<JSONNode>();
                if (open == '{') node.keys = new List<string>();
                char close = open == '{' ? '}' : ']';
                while (true)
                {
                    SkipSpaceAndCommas(s, ref p);
                    if (p >= s.Length) break;
                    if (s[p] == close) { p++; break; }
                    if (node.keys != null)
                    {
                        node.keys.Add(Read(s, ref p).value);
                        SkipSpaceAndCommas(s, ref p);
                        if (p < s.Length && s[p] == ':') p++;
                    }
                    node.items.Add(Read(s, ref p));
                }
                return node;
            }
            StringBuilder text = new StringBuilder();
            if (open == '"')
            {
                for (p++; p < s.Length && s[p] != '"'; p++)
                    text.Append(s[p] == '\\' && p + 1 < s.Length ? s[++p] : s[p]);
                p++;
            }
            else
            {
                int start = p;
                while (p < s.Length && !char.IsWhiteSpace(s[p]) && ",:{}[]\"".IndexOf(s[p]) < 0) text.Append(s[p++]);
                if (p == start) p++;
            }
            node.value = text.ToString();
            return node;
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text) { return JSONNode.Parse(text); }
    }
}
