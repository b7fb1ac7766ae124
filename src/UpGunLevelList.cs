/*
 * Loads star-upgrade price rows from JSON into the static UList. Each row is keyed by gunId and
 * gunStarLevel joined as a string, so gun 101 at star 2 is stored under "1012".
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

public class UpGunLevelList : MonoBehaviour {
	public static Dictionary<string, UpGunLevelList> UList = new Dictionary<string, UpGunLevelList>();
	
	public int id;//id
	public int gunId;//枪id
	public int debrisId;//碎片id
	public int count;//需求碎片数量
	public int propertyValue;//枪械增加数量
	public int propertyType;//增加类型
	public int payGold;//金砖
	public int payMoney;//金钱
	public int payType;//生成方式
	public int gunStarLevel;//枪械星级


	/// <summary>
	/// Reads every field except id. Dictionary.Add throws if the same gun and star key comes twice.
	/// </summary>
	public static UpGunLevelList ConventM(JSONObject obj) {
		UpGunLevelList retM = new UpGunLevelList();
		retM.gunId = Convert.ToInt32(obj.GetNumber("gunId"));
		retM.debrisId = Convert.ToInt32(obj.GetNumber("debrisId"));
		retM.count = Convert.ToInt32(obj.GetNumber("count"));
		retM.propertyValue = Convert.ToInt32(obj.GetNumber("propertyValue"));
		retM.propertyType = Convert.ToInt32(obj.GetNumber("propertyType"));
		retM.payGold = Convert.ToInt32(obj.GetNumber("payGold"));
		retM.payMoney = Convert.ToInt32(obj.GetNumber("payMoney"));
		retM.payType = Convert.ToInt32(obj.GetNumber("payType"));
		retM.gunStarLevel = Convert.ToInt32(obj.GetNumber("gunStarLevel"));
		UList.Add(retM.gunId+""+retM.gunStarLevel,retM);
		return retM;
	}
}
