/*
 * Parses a city record from Boomlagoon JSON into a CityList and stores it in the static List,
 * keyed by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityList : MonoBehaviour {
	public int id;
	public string name;
	public int difficulty;
	public int backGroupPicId;
	public List<int> pointId = new List<int> ();
	public string desc;
	public string rewardId;
	public int sort;
	
	public static Dictionary <int,CityList> List = new Dictionary<int, CityList> ();
	public static CityList GetCityList(Boomlagoon.JSON.JSONObject obj){
		CityList a= new CityList ();
		a.id = System.Convert.ToInt32 (obj.GetNumber ("id"));
		a.name = obj.GetString ("name");
		a.difficulty = System.Convert.ToInt32 (obj.GetNumber ("difficulty"));
		a.backGroupPicId = System.Convert.ToInt32 (obj.GetNumber ("backGroupPicId"));
		a.desc = obj.GetString ("desc");
		a.rewardId = obj.GetString ("rewardId");
		a.sort=System.Convert.ToInt32 (obj.GetNumber ("sort"));
		// The queueId array is read in a try block; on failure the error is logged and the city is
		// still registered with the ids read so far.
		try{
		foreach (Boomlagoon.JSON.JSONValue key in obj.GetArray ("queueId")) {
				a.pointId.Add (System.Convert.ToInt32 (key.Number));
		}
		}
		catch(System.Exception ex){
			Debug.LogError ("三个点ID:  " + ex);
                                   }
		// Dictionary.Add throws on a repeated id.
		List.Add (a.id,a);
		return a;
	
	}
	
	
}
