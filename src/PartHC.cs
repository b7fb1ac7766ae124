/*
 * Describes a combine recipe read from JSON: count parts of srcDebId make one tagDebId, stored in
 * the static PList keyed by the source id.
 */
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;
using UnityEngine;

public class PartHC : MonoBehaviour {

	public int count;
	public int srcDebId;
	public int tagDebId;

	public static Dictionary<int,PartHC> PList =new Dictionary<int,PartHC>();
	
	/// <summary>
	/// 转型JSONObject对象.
	/// </summary>
	/// <returns>The m.</returns>
	/// <param name="obj">Object.</param>
	public static PartHC ConventM(JSONObject obj){
		PartHC GunGunPartHC = new PartHC ();
		GunGunPartHC.count = Convert.ToInt32 (obj.GetNumber ("count"));
		
		GunGunPartHC.srcDebId = Convert.ToInt32 (obj.GetNumber ("srcDebId"));
		
		
		GunGunPartHC.tagDebId = Convert.ToInt32 (obj.GetNumber ("tagDebId"));
		
		// Add throws on a repeated srcDebId, so each source part has one recipe.
		PList.Add(GunGunPartHC.srcDebId,GunGunPartHC);
		return GunGunPartHC;
	}

}
