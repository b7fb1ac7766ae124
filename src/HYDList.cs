using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// 活跃度: daily activity tasks (HList, from "liveness") and the three reward bundles
/// (RewardList[1..3], from "dayActivity1".."dayActivity3"). DealMSG59 clears both first.
/// </summary>
public class HYDList
{
	public List<LBList> lbList = new List<LBList>();

	public static List<HYDList> HList = new List<HYDList>();
	public static Dictionary<int, HYDList> RewardList = new Dictionary<int, HYDList>();

	/// <summary>
	/// One activity task. Its rewards are read from every array inside it.
	/// </summary>
	public static HYDList ConventM(JSONObject obj)
	{
		HYDList h = Read(obj);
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
}
