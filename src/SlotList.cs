/*
 * Converts a JSON slot definition into a SlotList and stores it in the static SList keyed by
 * location, so positions 1, 2 and 3 each map to one slot.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class SlotList : MonoBehaviour {
	//	id: 物品栏id
	//	unlockType:解锁类型，0代表金币 1代表金砖
	//	unlockCost:解锁价格
	//	unlockLv:解锁等级
	//	location:解锁位置 1，2，3 对应物品栏位置顺序
	public int id;
	public int unlockType;
	public int unlockCost;
	public int unlockLv;
	public int location;
//金币购买价格
	public int goldCost;
	public static Dictionary<int,SlotList> SList = new Dictionary<int, SlotList>();
	/// <summary>
	/// The id field is not read from JSON and stays 0. Add throws on a repeated location, so
	/// loading the list twice without clearing SList fails.
	/// </summary>
	public static SlotList ConventM(JSONObject obj)
	{
		SlotList sl = new SlotList();
		sl.unlockType = Convert.ToInt32 (obj.GetNumber ("unlockType"));
		sl.unlockCost = Convert.ToInt32 (obj.GetNumber ("unlockCost"));
		sl.unlockLv = Convert.ToInt32 (obj.GetNumber ("unlockLv"));
		sl.location = Convert.ToInt32 (obj.GetNumber ("location"));
		sl.goldCost = Convert.ToInt32 (obj.GetNumber ("goldCost"));
		SList.Add (sl.location, sl);
		return sl;
	}
}
