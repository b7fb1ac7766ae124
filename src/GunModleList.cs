using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

/// <summary>
/// 枪械模型: gun icon and model ids per gun and star level, from config "gunMode".
/// GList is keyed gunId + starLevel joined as strings, e.g. gun 12 at star 3 is "123".
/// </summary>
public class GunModleList
{
	public int gunId;
	public int starLevel;
	public int picId;	//图标 "gunspic/"+picId
	public int modeId;	//模型 "guns/"+modeId

	public static Dictionary<string, GunModleList> GList = new Dictionary<string, GunModleList>();

	/// <summary>
	/// One config row. A repeated key replaces the old row, so reloading the config does not throw.
	/// </summary>
	public static GunModleList ConventM(JSONObject obj)
	{
		GunModleList m = new GunModleList();
		m.gunId = Convert.ToInt32(obj.GetNumber("gunId"));
		m.starLevel = Convert.ToInt32(obj.GetNumber("starLevel"));
		m.picId = Convert.ToInt32(obj.GetNumber("picId"));
		m.modeId = Convert.ToInt32(obj.GetNumber("modeId"));
		GList[m.gunId + "" + m.starLevel] = m;
		return m;
	}
}
