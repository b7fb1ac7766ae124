// Stand-in for Boomlagoon JSON (JSONValue, JSONValueType): one JSON value of any kind; JSONArray is the project's own copy in src/.
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
	public enum JSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null
	}

	/// <summary>
	/// A JSON value. Only the member that matches Type holds data; the others stay at their defaults.
	/// </summary>
	public class JSONValue
	{
		public JSONValueType Type { get; private set; }
		public string Str { get; private set; }
		public double Number { get; private set; }
		public JSONObject Obj { get; private set; }
		public JSONArray Array { get; private set; }
		public bool Boolean { get; private set; }

		internal JSONValue(JSONValueType type) { Type = type; }
		internal JSONValue(string str) { Type = JSONValueType.String; Str = str; }
		internal JSONValue(double number) { Type = JSONValueType.Number; Number = number; }
		internal JSONValue(bool boolean) { Type = JSONValueType.Boolean; Boolean = boolean; }
		internal JSONValue(JSONObject obj) { Type = JSONValueType.Object; Obj = obj; }
		internal JSONValue(JSONArray array) { Type = JSONValueType.Array; Array = array; }

		/// <summary>
		/// Deep copy: objects and arrays are copied, not shared.
		/// </summary>
		public JSONValue(JSONValue value)
		{
			Type = value.Type;
			Str = value.Str;
			Number = value.Number;
			Boolean = value.Boolean;
			if (value.Obj != null) Obj = new JSONObject(value.Obj);
			if (value.Array != null) Array = new JSONArray(value.Array);
		}

		/// <summary>
		/// The value as JSON text: strings quoted and escaped, numbers in invariant culture.
		/// </summary>
		public override string ToString()
		{
			switch (Type)
			{
				case JSONValueType.String: return Quote(Str);
				case JSONValueType.Number: return Number.ToString("R", CultureInfo.InvariantCulture);
				case JSONValueType.Object: return Obj.ToString();
				case JSONValueType.Array: return Array.ToString();
				case JSONValueType.Boolean: return Boolean ? "true" : "false";
				default: return "null";
			}
		}

		internal static string Quote(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length + 2);
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			sb.Append('"');
			return sb.ToString();
		}
	}
}
