/*
 * Parses VIP level settings from JSON into the static List keyed by VIPLv, which vipItem reads for
 * the description and gold threshold. Dictionary.Add throws if a level is parsed twice.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;
public class vipList : MonoBehaviour {

	public int 		VIPLv;
	public int 		unlockGold;
	public int		unlockCash;
	public int 		unlockType;
	public string 	desc;
	
	public static Dictionary<int ,vipList> List = new Dictionary<int ,vipList>(); 
	public static vipList ConventM(JSONObject obj)
	{
		vipList _list = new vipList();
		_list.VIPLv = System.Convert.ToInt32(obj.GetNumber("VIPLv"));
		_list.unlockGold = System.Convert.ToInt32(obj.GetNumber("unlockGold"));
		_list.unlockCash = System.Convert.ToInt32(obj.GetNumber("unlockCash"));
		_list.unlockType = System.Convert.ToInt32(obj.GetNumber("unlockType"));
		_list.desc = obj.GetString("desc");
		
		List.Add(_list.VIPLv,_list);
		
		return _list;
	}
}
