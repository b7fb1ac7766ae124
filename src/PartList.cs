/*
 * Holds one shop entry, together with a static list of every entry parsed so far. GetList reads
 * the fields from a JSON object and appends the new entry to parts, so parsing the same object
 * twice adds a duplicate.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
public class PartList : MonoBehaviour {
	public string des;
	public string title;
	public int price;
	public int oldPirce;
	public int total;
	public int type;
	public int itemId;


public static List<PartList> parts=new List<PartList>();
	public static PartList GetList(JSONObject obj){
		PartList T = new PartList ();
		T.des = obj.GetString ("des");
		T.title = obj.GetString ("title");
		// Convert.ToInt32 rounds a double to the nearest integer, with halves going to the even
		// value: 2.5 gives 2.
		T.price = System.Convert.ToInt32 ( obj.GetNumber ("price"));
		T.oldPirce = System.Convert.ToInt32 ( obj.GetNumber ("oldPirce"));
		T.total = System.Convert.ToInt32 ( obj.GetNumber ("total"));
		T.type = System.Convert.ToInt32 ( obj.GetNumber ("type"));
		T.itemId = System.Convert.ToInt32 ( obj.GetNumber ("itemId"));
		parts.Add (T);
		Debug.Log(T.title);
		return T;
	}
}
