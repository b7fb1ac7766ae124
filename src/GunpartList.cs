/*
 * Holds gun part definitions read from JSON in the static PList, keyed by debrisId, where other
 * panels look up part names, descriptions and levels.
 */
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;
using UnityEngine;

public class GunpartList : MonoBehaviour {

	public int id;
	public int debrisId;
	public int picId;
	public string desc;
	public int debLevel;
	public string name;
	
	public static Dictionary<int,GunpartList> PList =new Dictionary<int,GunpartList>();
	
	/// <summary>
	/// 转型JSONObject对象.
	/// </summary>
	/// <returns>The m.</returns>
	/// <param name="obj">Object.</param>
	public static GunpartList ConventM(JSONObject obj){
		GunpartList gunpartList = new GunpartList ();
		gunpartList.debrisId = Convert.ToInt32 (obj.GetNumber ("debrisId"));
		

		gunpartList.picId = Convert.ToInt32 (obj.GetNumber ("picId"));
		
		
		gunpartList.debLevel = Convert.ToInt32 (obj.GetNumber ("debLevel"));
		
		
		gunpartList.desc = obj.GetString ("desc");
		
		
		gunpartList.name = obj.GetString ("name");

		// Dictionary.Add throws on a repeated debrisId, so each part id may appear only once in
		// the data.
		PList.Add(gunpartList.debrisId,gunpartList);
		return gunpartList;
	}
}
