/*
 * Builds SkillList records from JSON objects and keeps each one in the static SkillsDic keyed by
 * id, so later code can look a skill up by its id.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class SkillList {
	public int id;				//技能id
	public string name;			//名字
	public string des;			//说明

	public static Dictionary<int,SkillList> SkillsDic = new Dictionary<int, SkillList>();

	/// <summary>
	/// Each numeric field is read as a number and converted, and Convert.ToInt32 rounds a
	/// fractional value to the nearest integer. A duplicate id makes Add throw; the exception is
	/// caught and logged, so the first record stays in the dictionary while the new one is still
	/// returned.
	/// </summary>
	public static SkillList GetList(JSONObject obj)
	{
		SkillList dbb = new SkillList();
		dbb.id = Convert.ToInt32(obj.GetNumber("id"));
		dbb.name = obj.GetString("name");
		dbb.des = obj.GetString("des");
		dbb.keepTime = Convert.ToInt64(obj.GetNumber("keepTime"));
		dbb.codeTime = Convert.ToInt64(obj.GetNumber("codeTime"));
		dbb.unlockLv = Convert.ToInt32(obj.GetNumber("unlockLv"));
		dbb.price = Convert.ToInt32(obj.GetNumber("price"));
		dbb.unlockGold = Convert.ToInt32(obj.GetNumber("unlockGold"));
		dbb.dps = Convert.ToInt32(obj.GetNumber("dps"));
		dbb.ceiling = Convert.ToInt32(obj.GetNumber("ceiling"));
		Debug.Log ("IDIDIDID   "+dbb.id +"  name  "+dbb.name+"  keeptime:  "+dbb.keepTime);
		try {
			SkillsDic.Add (dbb.id, dbb);
		} catch (Exception e) {
			Debug.LogError ("技能Error："+e);
		}


		return dbb;
	}
	public long keepTime;
	public long codeTime;
	public int unlockLv;
		public int price;
	public int unlockGold;
	public int dps;
	public int ceiling;
}
