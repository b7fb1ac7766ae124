// Stand-in for Boomlagoon JSON (JSONObject): a JSON object with a real parser; keys keep their order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();
		private readonly List<string> order = new List<string>();

		internal JSONObject() { }

		/// <summary>
		/// Deep copy (used by the JSONValue copy constructor).
		/// </summary>
		internal JSONObject(JSONObject other)
		{
			foreach (string key in other.order)
				Set(key, new JSONValue(other.values[key]));
		}

		private void Set(string key, JSONValue value)
		{
			if (!values.ContainsKey(key)) order.Add(key);
			values[key] = value;
		}

		public bool ContainsKey(string key)
		{
			return values.ContainsKey(key);
		}

		/// <summary>The value under key, or null when the key is absent.</summary>
		public JSONValue GetValue(string key)
		{
			JSONValue value;
			return values.TryGetValue(key, out value) ? value : null;
		}

		public JSONValue this[string key]
		{
			get { return GetValue(key); }
		}

		/// <summary>The string under key; null when absent or not a string.</summary>
		public string GetString(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Str;
		}

		/// <summary>
		/// The number under key; NaN when absent or not a number, so the callers'
		/// Convert.ToInt32(...) throws and their per-field try blocks keep the old value.
		/// </summary>
		public double GetNumber(string key)
		{
			JSONValue value = GetValue(key);
			return (value == null || value.Type != JSONValueType.Number) ? double.NaN : value.Number;
		}

		/// <summary>The object under key; null when absent or not an object.</summary>
		public JSONObject GetObject(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Obj;
		}

		/// <summary>The array under key; null when absent or not an array.</summary>
		public JSONArray GetArray(string key)
		{
			JSONValue value = GetValue(key);
			return value == null ? null : value.Array;
		}

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
		{
			foreach (string key in order)
				yield return new KeyValuePair<string, JSONValue>(key, values[key]);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('{');
			for (int i = 0; i < order.Count; i++)
			{
				if (i > 0) sb.Append(',');
				sb.Append(JSONValue.Quote(order[i])).Append(':').Append(values[order[i]].ToString());
			}
			sb.Append('}');
			return sb.ToString();
		}

		/// <summary>
		/// Parses JSON text whose top level is an object. Returns null when the text is null, empty
		/// or not valid JSON.
		/// </summary>
		public static JSONObject Parse(string jsonString)
		{
			if (string.IsNullOrEmpty(jsonString)) return null;
			try
			{
				Parser p = new Parser(jsonString);
				p.SkipSpace();
				if (p.Peek() != '{') return null;
				JSONObject result = p.ReadValue().Obj;
				p.SkipSpace();
				return p.AtEnd ? result : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		private class Parser
		{
			private readonly string s;
			private int pos;

			public Parser(string text) { s = text; }

			public bool AtEnd { get { return pos >= s.Length; } }

			public char Peek()
			{
				if (AtEnd) throw new FormatException("unexpected end");
				return s[pos];
			}

			public void SkipSpace()
			{
				while (!AtEnd && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\n' || s[pos] == '\r')) pos++;
			}

			private void Expect(char c)
			{
				if (Peek() != c) throw new FormatException("expected " + c);
				pos++;
			}

			private void ExpectWord(string word)
			{
				if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0) throw new FormatException("expected " + word);
				pos += word.Length;
			}

			public JSONValue ReadValue()
			{
				SkipSpace();
				char c = Peek();
				switch (c)
				{
					case '{': return new JSONValue(ReadObject());
					case '[': return new JSONValue(ReadArray());
					case '"': return new JSONValue(ReadString());
					case 't': ExpectWord("true"); return new JSONValue(true);
					case 'f': ExpectWord("false"); return new JSONValue(false);
					case 'n': ExpectWord("null"); return new JSONValue(JSONValueType.Null);
					default:
						if (c == '-' || (c >= '0' && c <= '9')) return new JSONValue(ReadNumber());
						throw new FormatException("unexpected " + c);
				}
			}

			private JSONObject ReadObject()
			{
				JSONObject obj = new JSONObject();
				Expect('{');
				SkipSpace();
				if (Peek() == '}') { pos++; return obj; }
				while (true)
				{
					SkipSpace();
					string key = ReadString();
					SkipSpace();
					Expect(':');
					obj.Set(key, ReadValue());
					SkipSpace();
					if (Peek() == ',') { pos++; continue; }
					Expect('}');
					return obj;
				}
			}

			private JSONArray ReadArray()
			{
				JSONArray array = new JSONArray();
				Expect('[');
				SkipSpace();
				if (Peek() == ']') { pos++; return array; }
				while (true)
				{
					array.Add(ReadValue());
					SkipSpace();
					if (Peek() == ',') { pos++; continue; }
					Expect(']');
					return array;
				}
			}

			private string ReadString()
			{
				Expect('"');
				StringBuilder sb = new StringBuilder();
				while (true)
				{
					char c = Peek();
					pos++;
					if (c == '"') return sb.ToString();
					if (c < ' ') throw new FormatException("control character in string");
					if (c != '\\') { sb.Append(c); continue; }
					char e = Peek();
					pos++;
					switch (e)
					{
						case '"': sb.Append('"'); break;
						case '\\': sb.Append('\\'); break;
						case '/': sb.Append('/'); break;
						case 'b': sb.Append('\b'); break;
						case 'f': sb.Append('\f'); break;
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						case 't': sb.Append('\t'); break;
						case 'u':
							int code;
							if (pos + 4 > s.Length || !int.TryParse(s.Substring(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
								throw new FormatException("bad \\u escape");
							sb.Append((char)code);
							pos += 4;
							break;
						default: throw new FormatException("bad escape");
					}
				}
			}

			// JSON number: -?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?
			private double ReadNumber()
			{
				int start = pos;
				if (s[pos] == '-') pos++;
				if (Peek() == '0') pos++;
				else Digits();
				if (!AtEnd && s[pos] == '.') { pos++; Digits(); }
				if (!AtEnd && (s[pos] == 'e' || s[pos] == 'E'))
				{
					pos++;
					if (Peek() == '+' || Peek() == '-') pos++;
					Digits();
				}
				return double.Parse(s.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
			}

			private void Digits()
			{
				int start = pos;
				while (!AtEnd && s[pos] >= '0' && s[pos] <= '9') pos++;
				if (pos == start) throw new FormatException("digit expected");
			}
		}
	}
}
