using UnityEngine;
using System.Collections.Generic;
using System;
using Boomlagoon.JSON;

/// <summary>
/// 奖励: sign-in rows ("loginGift" of msg 57). Login[i] is the row JLMes shows and CDK[i] the same
/// row for the reward detail (LBMes2), so both lists share the index ii. DealMSG57 clears them.
/// As a list (like LJCZList) it builds a row of item under grid for each sign-in day, or for each
/// achievement (SSAchievementList.SAList) when item's JLMes is not a "qiandao" row.
/// </summary>
public class JLList : MonoBehaviour
{
	public int id;
	public int type;			//奖励类型 1 经验 6 钞票 8 金砖
	public int qiandao;			//1 已领取 2 可领取 其他 未达到
	public string dayCountDes;	//说明
	public List<LBList> list_ = new List<LBList>();	//奖励明细

	public static List<JLList> Login = new List<JLList>();
	public static List<JLList> CDK = new List<JLList>();
	public static int ii;		//已读入的行数

	/// <summary>
	/// One sign-in row; its reward details are read from every array inside it.
	/// </summary>
	public static JLList ConventM(JSONObject obj)
	{
		JLList j = new JLList();
		j.id = Convert.ToInt32(obj.GetNumber("id"));
		j.type = Convert.ToInt32(obj.GetNumber("type"));
		j.qiandao = Convert.ToInt32(obj.GetNumber("qiandao"));
		j.dayCountDes = obj.GetString("dayCountDes");
		foreach (var item in obj)
		{
			if (item.Value.Type != JSONValueType.Array) continue;
			foreach (JSONValue v in item.Value.Array)
			{
				if (v.Type == JSONValueType.Object) j.list_.Add(LBList.ConM(v.Obj));
			}
		}
		Login.Add(j);
		CDK.Add(j);
		ii++;
		return j;
	}

	public GameObject item;
	public UIGrid grid;
	void OnEnable()
	{
		// Builds the rows each time the page opens, sending each its index; OnDisable destroys them.
		Rows(item, grid, item.GetComponent<JLMes>().itemType == "qiandao" ? Login.Count : SSAchievementList.SAList.Count);
	}

	void OnDisable()
	{
		Clear(grid);
	}

	/// <summary>
	/// The list form of LJCZList, for this list and HYDList: n rows of item under grid, each sent its index.
	/// </summary>
	public static void Rows(GameObject item, UIGrid grid, int n)
	{
		for(int k = 0;k < n;k++)
		{
			GameObject Clone = Instantiate(item) as GameObject;
			Clone.transform.parent = grid.transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			Clone.transform.localScale = new Vector3(1f,1f,1f);
			Clone.SendMessage("GetAction",k);
		}
		grid.Reposition();
	}

	public static void Clear(UIGrid grid)
	{
		foreach(Transform child in grid.transform) {
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// A claimable achievement row sends the y the list moves to; the scroll springs there.
	/// </summary>
	void Rpoint(int y)
	{
		SpringPanel.Begin(gameObject, new Vector3(transform.localPosition.x, y, transform.localPosition.z), 8f);
	}
}
