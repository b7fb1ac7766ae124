/*
 * A store item record built from JSON by ConventM and kept in the static Dic keyed by id.
 * StoreControl builds one grid item per key, and StoreItem reads, counts down and removes entries
 * in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class StoreList : MonoBehaviour {
	//	iteamid物品id
	public int iteamid;
	//	id:栏位物品id
	public int id;
	//	typeId:类型 1限时打折,2礼包,3枪,4技能,5钞票
	public int typeId;
	//	title: iteamid 对应的名称
	public string title;
	//	count: 购买数量
	public int count;
	//	oldPirce：购买物品对应 原来的金砖价格，若不为0，则有折扣
	public int oldPirce;
	//	desc:描述
	public string desc;
	//	gold:购买价格
	public int gold;
	//	time:倒计时，若无倒计时填写0
	public int time;
//		selfCount：拥有此道具的个数，目前只有技能类用到
	public int selfCount;

	static public Dictionary<int,StoreList> Dic = new Dictionary<int, StoreList>();
	/// <summary>
	/// title and desc are read as strings and the rest as numbers converted to int. Records are
	/// keyed by id rather than iteamid, so one item can be listed under several ids; a repeated id
	/// makes Add throw.
	/// </summary>
	public static StoreList ConventM(JSONObject obj)
	{
		StoreList sl = new StoreList ();
		sl.iteamid = Convert.ToInt32 (obj.GetNumber ("iteamid"));
		sl.id = Convert.ToInt32 (obj.GetNumber ("id"));
		sl.typeId = Convert.ToInt32(obj.GetNumber ("typeId"));
		sl.count = Convert.ToInt32 (obj.GetNumber("count"));
		sl.gold = Convert.ToInt32 (obj.GetNumber ("gold"));
		sl.oldPirce = Convert.ToInt32 (obj.GetNumber ("oldPirce"));
		sl.time = Convert.ToInt32 (obj.GetNumber ("time"));
		sl.selfCount = Convert.ToInt32 (obj.GetNumber ("selfCount"));
		sl.title = obj.GetString ("title");
		sl.desc = obj.GetString ("desc");
		Dic.Add (sl.id, sl);
		return sl;
	}
}
