/*
 * Converts JSON slot state (the skill a slot holds, its use count and unlock flag) into SlotStatue
 * objects registered in the static SList by slotId.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;
public class SlotStatue : MonoBehaviour {
//	slotId:物品栏对应id
//	skillId:物品栏里面存储的技能id
	//	count：携带技能使用次数
	 public int slotId;
	public int skillId;
	public int count;
//是否解锁
	public int isUnlock;
	public static Dictionary<int,SlotStatue> SList = new Dictionary<int, SlotStatue>();
	/// <summary>
	/// A second object with the same slotId makes Add throw, so SList must be cleared before
	/// loading again.
	/// </summary>
	public static SlotStatue ConventM(JSONObject obj)
	{
		SlotStatue sl = new SlotStatue ();
		sl.slotId = Convert.ToInt32 (obj.GetNumber ("slotId"));
		sl.skillId = Convert.ToInt32 (obj.GetNumber ("skillId"));
		sl.count = Convert.ToInt32 (obj.GetNumber ("count"));
		sl.isUnlock = Convert.ToInt32 (obj.GetNumber ("isUnlock"));
		SList.Add (sl.slotId, sl);
		return sl;
	}
}
