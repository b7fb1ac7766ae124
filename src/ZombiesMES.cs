/*
 * Holds the stats of one zombie type read from JSON and registers it in the static Zoms by id.
 * ZembinList looks types up there by zombiesId.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;

public class ZombiesMES
{
	public int id;
	public int lv;
	public int hp;
	public int dps;
	public int speed;
	public int modeId;
	/// <summary>
	/// Not read from JSON, so it stays 0.
	/// </summary>
	public int type;
	public int attGAP;
	public int count;
	public static Dictionary<int,ZombiesMES> Zoms = new Dictionary<int, ZombiesMES>();
	public static ZombiesMES GetZombie(JSONObject obj)
	{
		ZombiesMES vb = new ZombiesMES();
		vb.id = System.Convert.ToInt32(obj.GetNumber("id"));
		vb.lv = System.Convert.ToInt32(obj.GetNumber("lv"));
		vb.hp = System.Convert.ToInt32(obj.GetNumber("hp"));
        vb.dps = System.Convert.ToInt32(obj.GetNumber("dps"));
        vb.speed = System.Convert.ToInt32(obj.GetNumber("speed"));
		vb.modeId = System.Convert.ToInt32(obj.GetNumber("modeId"));
        vb.attGAP = System.Convert.ToInt32(obj.GetNumber("attGAP"));
        vb.count = System.Convert.ToInt32(obj.GetNumber("count"));
		// Dictionary.Add throws on a repeated id, so loading the same list twice fails.
		Zoms.Add(vb.id,vb);
		return vb;
	}
}
