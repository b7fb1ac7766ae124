/*
 * Reads achievement state from JSON into the static TList keyed by achieveId; isSuccess is 0, 1 or
 * 2 per the note above. A duplicate achieveId makes Add throw.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class TagetList : MonoBehaviour {
	//完成情况  0未完成 1完成 2领取。。。。
	public int achieveId;
	public int isSuccess;
	public static  Dictionary<int,TagetList> TList = new Dictionary<int, TagetList>();
	public static TagetList ConventM(JSONObject obj)
	{
		TagetList tl = new TagetList ();
		tl.achieveId = Convert.ToInt32 (obj.GetNumber ("achieveId"));
		tl.isSuccess = Convert.ToInt32 (obj.GetNumber ("isSuccess"));
		TList.Add (tl.achieveId, tl);
		return tl;
	}
}
