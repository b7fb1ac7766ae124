/*
 * Turns one JSON achievement record into an AchievementList instance and appends it to the static
 * AList. AList therefore grows by one per GetList call and keeps every parsed record, repeats
 * included.
 */
using UnityEngine;
using System;
using Boomlagoon.JSON;
using System.Text;
using LitJson;
using System.Collections.Generic;
public class AchievementList : MonoBehaviour {
	public int reward;
	public string desc;
	public int rewardType;
	public int achieveCondition;
	public int conditionType;
	public string title;
	public int sort;
	public int id;
	public int locationId;
	public static List<AchievementList> AList=new List<AchievementList>();
	public static AchievementList GetList(JSONObject obj){
		AchievementList CS=new AchievementList();
		// Convert.ToInt32 rounds a fractional JSON number to the nearest integer, with halves
		// going to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
		CS.reward=Convert.ToInt32(obj.GetNumber("reward"));
		CS.desc=obj.GetString("desc");
		CS.rewardType=Convert.ToInt32(obj.GetNumber("rewardType"));
		CS.achieveCondition=Convert.ToInt32(obj.GetNumber("achieveCondition"));
		CS.conditionType=Convert.ToInt32(obj.GetNumber("conditionType"));
		CS.title=obj.GetString("title");
		CS.sort=Convert.ToInt32(obj.GetNumber("sort"));
		CS.locationId=Convert.ToInt32(obj.GetNumber("locationId"));
		CS.id=Convert.ToInt32(obj.GetNumber("id"));
		AList.Add(CS);
		return CS;
	}
}
