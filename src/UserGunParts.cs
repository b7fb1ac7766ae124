/*
 * Stores how many debris pieces the player holds, keyed by debrisId in the static ulist. ConventM
 * loads entries from JSON. UpDatePart adds to or subtracts from a count.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class UserGunParts : MonoBehaviour {

	public int debrisId;
	public int count;

	public static Dictionary<int, UserGunParts> ulist = new Dictionary<int, UserGunParts>();

	public static UserGunParts ConventM(JSONObject obj) {
		UserGunParts retM = new UserGunParts();
		retM.debrisId = Convert.ToInt32(obj.GetNumber("debrisId"));
		retM.count = Convert.ToInt32(obj.GetNumber("count"));
		ulist.Add(retM.debrisId, retM);
		return retM;
	}

	/// <summary>
	/// _type 0 adds and creates a missing entry; any other type subtracts from an existing entry
	/// and clamps at 0, so 3 minus 5 gives 0.
	/// </summary>
	public static void UpDatePart(int _id, int _count, int _type) {
		if (_type == 0) {
			if (ulist.ContainsKey(_id)){
				ulist[_id].count += _count;
			} else {
				UserGunParts UGP = new UserGunParts();
				UGP.debrisId = _id;
				UGP.count = _count;
				ulist.Add(UGP.debrisId, UGP);
			}
		} else {
			ulist[_id].count -= _count;
			if(ulist[_id].count <= 0) {
				ulist[_id].count = 0;
			}
		}
	}
}
