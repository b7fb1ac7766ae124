/*
 * Parses one building-level record from a Boomlagoon JSON object into a BuildList and registers it
 * in the static BList lookup, keyed by buildId followed directly by lv as text.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuildList : MonoBehaviour {
	public int id;
	public string name;
	public int buildId;
	public int lv;
	public int updateCash;
	public int updateGold;
	public int updateType;
	public int updateTime;
	public int type;
	public int price;
	public int unlockCostCash;
	public int unlockCostGold;
	public int unlockCostType;
	public string desc;
	public int value;
	 /// <summary>
	 /// Shared lookup filled by ConventM; the key is the decimal buildId and lv joined as a string,
	 /// so buildId 12 with lv 3 gives "123".
	 /// </summary>
	 public static Dictionary <string,BuildList> BList = new Dictionary<string, BuildList> ();

	public static BuildList ConventM(Boomlagoon.JSON.JSONObject obj){
		BuildList a= new BuildList ();
		a.name=obj.GetString("name");
		a.buildId = System.Convert.ToInt32 (obj.GetNumber ("buildId"));
		a.lv = System.Convert.ToInt32 (obj.GetNumber ("lv"));
		a.updateCash = System.Convert.ToInt32 (obj.GetNumber ("updateCash"));
		a.updateGold = System.Convert.ToInt32 (obj.GetNumber ("updateGold"));
		a.updateType = System.Convert.ToInt32 (obj.GetNumber ("updateType"));
		a.updateTime = System.Convert.ToInt32 (obj.GetNumber ("updateTime"));
		a.type = System.Convert.ToInt32 (obj.GetNumber ("type"));
		a.price = System.Convert.ToInt32 (obj.GetNumber ("price"));
		a.unlockCostCash = System.Convert.ToInt32 (obj.GetNumber ("unlockCostCash"));
		a.unlockCostGold = System.Convert.ToInt32 (obj.GetNumber ("unlockCostGold"));
		a.unlockCostType = System.Convert.ToInt32 (obj.GetNumber ("unlockCostType"));
		a.value = System.Convert.ToInt32 (obj.GetNumber ("value"));
		a.desc = obj.GetString ("desc");
		// Dictionary.Add throws if the same key arrives twice, so each buildId and lv pair can be
		// parsed only once.
		BList.Add (a.buildId + "" + a.lv, a);
		return a;
	}
}
