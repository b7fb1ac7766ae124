/*
 * Keeps a static inventory of parts keyed by part id. ConventM reads one JSON entry and AddPart
 * adds one directly. A repeated id adds its count to the existing entry instead of adding a second
 * one.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;


public class MyGunParts : MonoBehaviour {
	
	public int PartId;
	public int PartNum;
	
	public static Dictionary<int,MyGunParts> TList = new Dictionary<int, MyGunParts>();
	
	public static MyGunParts ConventM(JSONObject obj)
	{	
		MyGunParts tempM = new MyGunParts();
		tempM.PartId = System.Convert.ToInt32 (obj.GetNumber("partId"));
		tempM.PartNum = System.Convert.ToInt32 (obj.GetNumber("count"));
		Debug.Log("用户拥有部件："+tempM.PartId+":"+tempM.PartNum);
		if (TList.ContainsKey(tempM.PartId)) {	//如果有重复的 叠加数量
			TList[tempM.PartId].PartNum = TList[tempM.PartId].PartNum + tempM.PartNum;
		}else{
			TList.Add (tempM.PartId,tempM);
		}
		// When the id already existed, this returns the newly parsed object, not the stored one.
		// Example: stored 2 plus parsed 3 leaves 5 stored but returns a count of 3.
		return tempM;
	}
	
	public static void AddPart(int _Id,int _Num)
	{
		MyGunParts tempM = new MyGunParts();
		tempM.PartId = _Id;
		tempM.PartNum = _Num;
		if (TList.ContainsKey(tempM.PartId)) {
			TList[tempM.PartId].PartNum = TList[tempM.PartId].PartNum + tempM.PartNum;
		}else{
			TList.Add (tempM.PartId,tempM);
		}
	}
}
