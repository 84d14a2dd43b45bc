// Stand-in for SimpleJSON (the Unity JSON helper): a JSON node tree, parsed and printed; values are kept as strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SimpleJSON
{
	public partial class JSONNode
	{
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual void Add(JSONNode aItem) { Add("", aItem); }
		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

		static readonly CultureInfo inv = CultureInfo.InvariantCulture;
		public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, inv, out v) ? v : 0; } }
		public virtual float AsFloat { get { return (float)AsDouble; } }
		public virtual double AsDouble { get { double v; return double.TryParse(Value, NumberStyles.Float, inv, out v) ? v : 0; } }
		public virtual bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); } }

		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && a is JSONLazyCreator) return true;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal static string Escape(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default: if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
				}
			}
			return sb.Append('"').ToString();
		}

		/// Parses JSON text. A top-level null (or empty text) gives null; a null member is left out.
		public static JSONNode Parse(string aJSON)
		{
			int i = 0;
			aJSON = aJSON ?? "";
			JSONNode n = ParseValue(aJSON, ref i);
			SkipWs(aJSON, ref i);
			if (i < aJSON.Length) throw new Exception("JSON Parse: unexpected text at " + i);
			return n;
		}

		static void SkipWs(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

		static JSONNode ParseValue(string s, ref int i)
		{
			SkipWs(s, ref i);
			if (i >= s.Length) return null;
			char c = s[i];
			if (c == '{')
			{
				var o = new JSONClass(); i++;
				SkipWs(s, ref i);
				if (i < s.Length && s[i] == '}') { i++; return o; }
				while (true)
				{
					SkipWs(s, ref i);
					if (i >= s.Length || s[i] != '"') throw new Exception("JSON Parse: key expected at " + i);
					string key = ParseString(s, ref i);
					SkipWs(s, ref i);
					if (i >= s.Length || s[i] != ':') throw new Exception("JSON Parse: ':' expected at " + i);
					i++;
					JSONNode v = ParseValue(s, ref i);
					if (v != null) o[key] = v;
					if (End(s, ref i, '}')) return o;
				}
			}
			if (c == '[')
			{
				var a = new JSONArray(); i++;
				SkipWs(s, ref i);
				if (i < s.Length && s[i] == ']') { i++; return a; }
				while (true)
				{
					JSONNode v = ParseValue(s, ref i);
					if (v != null) a.Add(v);
					if (End(s, ref i, ']')) return a;
				}
			}
			if (c == '"') return new JSONData(ParseString(s, ref i));
			int st = i;
			while (i < s.Length && ",:]} \t\r\n".IndexOf(s[i]) < 0) i++;
			string tok = s.Substring(st, i - st);
			// This stub drops a JSON null member, so reading it later gives a missing-key node,
			// whereas SimpleJSON itself keeps such a member as a node.
			if (tok == "null") return null;
			if (tok.Length == 0) throw new Exception("JSON Parse: value expected at " + st);
			return new JSONData(tok);
		}

		static bool End(string s, ref int i, char close)
		{
			SkipWs(s, ref i);
			if (i < s.Length && s[i] == ',') { i++; return false; }
			if (i < s.Length && s[i] == close) { i++; return true; }
			throw new Exception("JSON Parse: '" + close + "' expected at " + i);
		}

		static string ParseString(string s, ref int i)
		{
			var sb = new StringBuilder();
			for (i++; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '"') { i++; return sb.ToString(); }
				if (c != '\\') { sb.Append(c); continue; }
				c = s[++i];
				switch (c)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u': sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; break;
					default: sb.Append(c); break;
				}
			}
			throw new Exception("JSON Parse: unterminated string");
		}
	}

	public partial class JSONArray : JSONNode
	{
		List<JSONNode> m_List = new List<JSONNode>();
		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? new JSONLazyCreator(this) : m_List[aIndex]; }
			set { if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value); else m_List[aIndex] = value; }
		}
		public override JSONNode this[string aKey] { get { return new JSONLazyCreator(this); } set { m_List.Add(value); } }
		public override int Count { get { return m_List.Count; } }
		public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem); }
		public override IEnumerable<JSONNode> Childs { get { return m_List.ToList(); } }
		public override string ToString() { return "[" + string.Join(",", m_List.Select(n => n.ToString())) + "]"; }
	}

	public partial class JSONClass : JSONNode
	{
		Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(this, aKey); }
			set { m_Dict[aKey] = value; }
		}
		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_Dict.Count ? null : m_Dict.ElementAt(aIndex).Value; }
			set { if (aIndex >= 0 && aIndex < m_Dict.Count) m_Dict[m_Dict.ElementAt(aIndex).Key] = value; }
		}
		public override int Count { get { return m_Dict.Count; } }
		public override void Add(string aKey, JSONNode aItem)
		{
			if (string.IsNullOrEmpty(aKey)) aKey = Guid.NewGuid().ToString();
			m_Dict[aKey] = aItem;
		}
		public override IEnumerable<JSONNode> Childs { get { return m_Dict.Values.ToList(); } }
		public override string ToString() { return "{" + string.Join(",", m_Dict.Select(kv => Escape(kv.Key) + ":" + kv.Value.ToString())) + "}"; }
	}

	public partial class JSONData : JSONNode
	{
		string m_Data;
		public JSONData(string aData) { m_Data = aData ?? ""; }
		public override string Value { get { return m_Data; } set { m_Data = value ?? ""; } }
		public override string ToString() { return Escape(m_Data); }
	}

	/// What a missing key or index reads as: equals null, empty value; writing into it creates it in its parent.
	internal partial class JSONLazyCreator : JSONNode
	{
		JSONNode m_Node;
		string m_Key;
		public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; }
		public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

		JSONNode made;
		JSONNode Make(JSONNode fresh)
		{
			if (made != null) return made;
			made = fresh;
			if (m_Key == null) m_Node.Add(fresh); else m_Node.Add(m_Key, fresh);
			return made;
		}
		public override JSONNode this[int aIndex]
		{
			get { return made != null ? made[aIndex] : new JSONLazyCreator(this); }
			set { Make(new JSONArray())[aIndex] = value; }
		}
		public override JSONNode this[string aKey]
		{
			get { return made != null ? made[aKey] : new JSONLazyCreator(this, aKey); }
			set { Make(new JSONClass())[aKey] = value; }
		}
		public override void Add(JSONNode aItem) { Make(new JSONArray()).Add(aItem); }
		public override void Add(string aKey, JSONNode aItem) { Make(new JSONClass()).Add(aKey, aItem); }
		public override string Value { get { return made != null ? made.Value : ""; } set { if (made != null) made.Value = value; else Make(new JSONData(value)); } }
		public override bool Equals(object obj) { return obj == null || ReferenceEquals(this, obj); }
		public override int GetHashCode() { return 0; }
		public override string ToString() { return ""; }
	}

	public static partial class JSON
	{
		public static JSONNode Parse(string aJSON) { return JSONNode.Parse(aJSON); }
	}
}
