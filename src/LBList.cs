/*
 * Builds a reward entry from JSON, reading each field in its own try so that a field whose read
 * throws keeps its default: type 6, value 1000, itemId 0, desc null.
 */
using UnityEngine;

using Boomlagoon.JSON;

public class LBList {

	public int itemId;
	public string desc;
	public int type = 6;
	public int value = 1000;
	
	public static LBList ConM(JSONObject obj)
	{
		LBList info = new LBList();
		try
		{
			info.type = System.Convert.ToInt32(obj.GetNumber("type"));
		}
		catch{}
		
		try
		{
			info.itemId = System.Convert.ToInt32(obj.GetNumber("itemId"));
		}
		catch{}
		
		try
		{
			info.value = System.Convert.ToInt32(obj.GetNumber("value"));
		}
		catch{}		
		
		try
		{
			info.desc = obj.GetString("desc");
		}
		catch{}
		
		return info;
	}
}
