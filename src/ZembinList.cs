/*
 * Turns a JSON record into a spawn entry for a level wave: spawn point, zombie type id and count.
 * It appends each entry to the static Zoms list.
 */
using UnityEngine;
using Boomlagoon.JSON;
using System.Collections.Generic;

public class ZembinList : MonoBehaviour
{
	//关卡数标记
	public int queue;
	//出生点
	public int standPoint;
	//波数
	public int wave;
	//丧尸种类
	public int zombiesId;
	//数量
	public int count;
	//几类
	public int type;
	//确定生成的丧尸数量
	public static List<ZembinList> Zoms = new List<ZembinList>();
	public static ZembinList GetZombie(JSONObject obj)
	{
		ZembinList vb = new ZembinList();
		vb.queue = System.Convert.ToInt32(obj.GetNumber("queue"));
		vb.standPoint = System.Convert.ToInt32(obj.GetNumber("standPoint"));
		vb.wave = System.Convert.ToInt32(obj.GetNumber("wave"));
		vb.zombiesId = System.Convert.ToInt32(obj.GetNumber("zombiesId"));
		vb.count =	System.Convert.ToInt32(obj.GetNumber("count"));
        try
        {
            vb.type = System.Convert.ToInt32(obj.GetNumber("type"));
        }
        catch
        {
            
        }
		// The log line looks up ZombiesMES.Zoms by zombiesId. If that table has not been loaded
		// with the id, the lookup throws.
		Debug.Log("biesID:"+ZombiesMES.Zoms[vb.zombiesId].modeId+"  standPoint:"+vb.standPoint+" count: "+vb.count);
		Zoms.Add(vb);
		return vb;
	}
}
