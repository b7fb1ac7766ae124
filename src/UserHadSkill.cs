/*
 * Holds a skill the user owns with its use count and slot, built from JSON by ConventM and kept in
 * the static UList keyed by skillId.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

public class UserHadSkill : MonoBehaviour {
	public int skillId;
	public int count;
	public int skillSlot;
	public static Dictionary<int,UserHadSkill> UList = new Dictionary<int, UserHadSkill>();
	public static UserHadSkill ConventM(JSONObject obj)
	{
		UserHadSkill us = new UserHadSkill ();
		us.skillId = Convert.ToInt32 (obj.GetNumber ("skillId"));
		us.count = Convert.ToInt32 (obj.GetNumber ("count"));
		us.skillSlot = Convert.ToInt32 (obj.GetNumber ("skillSlot"));
		// Unlike the other loaders, a repeated skillId is ignored: the first entry stays and the
		// new object is only returned. StoreItem.HadBuy also adds to this dictionary.
		if (!UList.ContainsKey (us.skillId)) {
			UList.Add (us.skillId, us);
		}
		return us;
	}
}
