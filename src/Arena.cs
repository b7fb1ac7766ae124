using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

/// <summary>
/// 竞技场排行: one ranking row ("topList" of msg 45 and 103). The callers clear arenaList first;
/// rows keep the server's order.
/// </summary>
public class Arena
{
	public int rank;
	public string userName;
	public int userLv;

	public static List<Arena> arenaList = new List<Arena>();

	public static Arena GetArena(JSONObject obj)
	{
		Arena a = new Arena();
		a.rank = Convert.ToInt32(obj.GetNumber("rank"));
		a.userName = obj.GetString("userName");
		a.userLv = Convert.ToInt32(obj.GetNumber("userLv"));
		arenaList.Add(a);
		return a;
	}
}
