/*
 * Builds help entries from JSON and registers each one in the static helpDic, keyed by
 * locationType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

/// <summary>
/// 帮助
/// </summary>
public class helpList  { 
	public int locationType;
	public string title;
	public string content;
	
	public static Dictionary<int,helpList> helpDic = new Dictionary<int, helpList>();
	public static List<helpList> helplist = new List<helpList>();
	public static helpList ConvertoModel(JSONObject jsonObject)
	{ 
		helpList hl = new helpList();
		hl.locationType = System.Convert.ToInt32(jsonObject.GetNumber("locationType"));
		hl.title = jsonObject.GetString("title");
		hl.content = jsonObject.GetString("content");
		// Add throws ArgumentException for a locationType already present, so each type can be
		// loaded only once until helpDic is cleared.
		helpDic.Add(hl.locationType,hl);
		return hl;
	}
	
}
