using UnityEngine;
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// 活跃度: daily activity tasks (HList, from "liveness") and the three reward bundles
/// (RewardList[1..3], from "dayActivity1".."dayActivity3"). DealMSG59 clears both first.
/// As a list (like LJCZList) it shows today's points and builds a row of item (HYDmes) under grid
/// for each task; a reward box opens its bundle in lbmes (LBMes).
/// </summary>
public class HYDList : MonoBehaviour
{
	public int id;
	public string desc;
	public int point;		//完成可得的活跃度
	public int isSuccess;	//1 今日已完成
	public List<LBList> lbList = new List<LBList>();

	public static List<HYDList> HList = new List<HYDList>();
	public static Dictionary<int, HYDList> RewardList = new Dictionary<int, HYDList>();

	/// <summary>
	/// One activity task. Its rewards are read from every array inside it.
	/// </summary>
	public static HYDList ConventM(JSONObject obj)
	{
		HYDList h = Read(obj);
		h.id = Convert.ToInt32(obj.GetNumber("id"));
		h.desc = obj.GetString("desc");
		h.point = Convert.ToInt32(obj.GetNumber("point"));
		h.isSuccess = Convert.ToInt32(obj.GetNumber("isSuccess"));
		HList.Add(h);
		return h;
	}

	/// <summary>
	/// Reward bundle for slot (1-3); a missing bundle (obj null) leaves the slot empty.
	/// </summary>
	public static void ConventR(JSONObject obj, int slot)
	{
		if (obj == null) return;
		RewardList[slot] = Read(obj);
	}

	private static HYDList Read(JSONObject obj)
	{
		HYDList h = new HYDList();
		foreach (var item in obj)
		{
			if (item.Value.Type != JSONValueType.Array) continue;
			foreach (JSONValue v in item.Value.Array)
			{
				if (v.Type == JSONValueType.Object) h.lbList.Add(LBList.ConM(v.Obj));
			}
		}
		return h;
	}

	public GameObject item;
	public UIGrid grid;
	public UILabel hyd;			//今日活跃度
	public GameObject lbmes;	//奖励宝箱的明细
	void OnEnable()
	{
		// Builds one row per task each time the page opens, sending each its index; OnDisable destroys them.
		hyd.text = HYDmes.R_hyd.ToString();
		JLList.Rows(item, grid, HList.Count);
	}

	void OnDisable()
	{
		JLList.Clear(grid);
	}

	/// <summary>
	/// A reward box (1-3) opens its bundle, as a sign-in row opens its detail (JLMes.ShowLibao).
	/// </summary>
	void ShowLibao(int rtype)
	{
		lbmes.SetActive(true);
		lbmes.SendMessage("GetMes",rtype);
	}
}
