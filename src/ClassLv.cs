using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

/// <summary>
/// 关卡级别: a player level bracket [minLv, maxLv] and the map class it plays (config "classLv").
/// </summary>
public class ClassLv
{
	public int minLv;
	public int maxLv;
	public int classLv;

	public static List<ClassLv> classlv = new List<ClassLv>();

	/// <summary>
	/// One config row, appended; DealMSG6 passes the rows one by one.
	/// </summary>
	public static ClassLv GetClassLv(JSONObject obj)
	{
		ClassLv c = new ClassLv();
		c.minLv = Convert.ToInt32(obj.GetNumber("minLv"));
		c.maxLv = Convert.ToInt32(obj.GetNumber("maxLv"));
		c.classLv = Convert.ToInt32(obj.GetNumber("classLv"));
		classlv.Add(c);
		return c;
	}
}
