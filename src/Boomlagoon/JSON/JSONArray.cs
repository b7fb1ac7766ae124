using System;
using System.Collections.Generic;
using System.Text;

namespace Boomlagoon.JSON
{
	/// <summary>
	/// Represents a JSONArray that contains an array of JSONValue instances, which can be
	/// manipulated using various methods.
	/// </summary>
	public class JSONArray : IEnumerable<JSONValue>
	{
		/// <summary>
		/// Stores the array of values.
		/// </summary>
		private readonly List<JSONValue> values = new List<JSONValue>();

		/// <summary>
		/// A parameterless constructor.
		/// </summary>
		public JSONArray()
		{
		}

		/// <summary>
		/// A copy constructor that deeply copies all the values from the given array
		/// into this one.
		/// </summary>
		public JSONArray(JSONArray array)
		{
			// The copy gets a new list and passes every element through the JSONValue copy
			// constructor, so changing this list never changes the source list. A null argument
			// throws NullReferenceException here.
			values = new List<JSONValue>();
			foreach (JSONValue value in array.values)
			{
				values.Add(new JSONValue(value));
			}
		}

		/// <summary>
		/// Provides an easy way to iterate on a JSONArray instance.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return values.GetEnumerator();
		}

		/// <summary>
		/// Adds another JSONValue to this instance.
		/// </summary>
		/// <param name="value">The value to add.</param>
		public void Add(JSONValue value)
		{
			values.Add(value);
		}

		/// <summary>
		/// Provides an easy way to get/set an indexed value.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public JSONValue this[int index]
		{
			// An index outside 0..Length-1 throws ArgumentOutOfRangeException, unlike Remove,
			// which ignores it.
			get { return values[index]; }
			set { values[index] = value; }
		}

		/// <summary>
		/// Returns the number of values in this array.
		/// </summary>
		public int Length
		{
			get { return values.Count; }
		}

		/// <summary>
		/// Returns the string representation of this array.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('[');
			foreach (JSONValue value in values)
			{
				sb.Append(value.ToString());
				// A comma follows every element and only the last one is removed afterwards. For
				// values 1 and 2 this builds "[1,2," and then "[1,2]"; an empty array yields "[]".
				sb.Append(',');
			}
			if (values.Count > 0)
			{
				sb.Remove(sb.Length - 1, 1);	// Get rid of the last comma.
			}
			sb.Append(']');
			return sb.ToString();
		}

		/// <summary>
		/// Provides an easy way to iterate on a JSONArray instance.
		/// </summary>
		public IEnumerator<JSONValue> GetEnumerator()
		{
			return values.GetEnumerator();
		}

		/// <summary>
		/// Parses a given JSON-formatted string and builds a tree of JSON values, starting
		/// from this one. The string must either represent a valid JSON array value
		/// or be empty.
		/// </summary>
		/// <param name="jsonString">A JSON-formatted string.</param>
		/// <returns>A JSONArray value, or null if the input string was empty.</returns>
		/// <exception cref="FormatException">Thrown if the input string is incorrectly formatted.</exception>
		public static JSONArray Parse(string jsonString)
		{
			// To simplify the parsing, we take advantage of the fact that all JSON arrays
			// are valid JSON objects. So we build a JSON object with the required string
			// and return its array.
			JSONObject jsonObject = JSONObject.Parse("{ \"array\" :" + jsonString + "}");
			// The input "[1,2]" becomes "{ \"array\" :[1,2]}" before parsing. A null result from
			// JSONObject.Parse is passed on as null.
			return (jsonObject == null) ? null : jsonObject.GetValue ("array").Array;
		}
		
		/// <summary>
		/// Clears all the data in the current array.
		/// </summary>
		public void Clear()
		{
			values.Clear ();
		}
		
		///<summary>
		///Removes an item by index
		///</summary>
		public void Remove(int index)
		{
			// An out-of-range index is silently ignored.
			if(index >= 0 && index < values.Count)
				values.RemoveAt(index);
		}
		
		/// <summary>
		/// Implements the + operator for an array of JSON values.
		/// The left-hand-wise (lhs) array retains its data.
		/// </summary>
		public static JSONArray operator+ (JSONArray lhs, JSONArray rhs)
		{
			// The result starts as a copy of lhs, so lhs is left unchanged. The rhs elements are
			// added as they are, without the copy constructor used for lhs.
			JSONArray result = new JSONArray(lhs);
			foreach (JSONValue value in rhs.values)
			{
				result.Add(value);
			}
			return result;
		}
	}
}
