/*
 * Turns pick-up records from JSON into itemPick values. When ThisType is 0, GetList reads partId
 * as a part; for any other ThisType it reads skillId and marks Type 1. The result is appended to
 * the static itemPickList and returned.
 */
using UnityEngine;

public class itemPick : MonoBehaviour {
	public int Id=0;
	public int Count=0;
	public int Type=0;
	public int SkillPartCount=0;
	public static System.Collections.Generic.List<itemPick> itemPickList = new System.Collections.Generic.List<itemPick>();
	
	public static itemPick GetList(Boomlagoon.JSON.JSONObject jsonObject,int ThisType)
	{
		itemPick GetItem=new itemPick();

		if(ThisType==0)
		{
			GetItem.Type=0;
	        GetItem.Id=System.Convert.ToInt32(jsonObject.GetNumber("partId"));
	        GetItem.Count=System.Convert.ToInt32(jsonObject.GetNumber("count"));
		}
		else       //技能
		{
			GetItem.Type=1;
	        GetItem.Id=System.Convert.ToInt32(jsonObject.GetNumber("skillId"));
	        GetItem.Count=System.Convert.ToInt32(jsonObject.GetNumber("count"));
		}
		Debug.Log("拾取到物品 Type："+GetItem.Type+"  ID："+GetItem.Id+"  Count："+GetItem.Count);
		itemPickList.Add(GetItem);
		return GetItem;
	}
	
}
