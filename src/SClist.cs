/*
 * Shows the first-purchase gift. Start clears the static reward list, asks the server for it with
 * SendMSG_53 and waits for HadGet, while ConventM adds each parsed reward to that list. HadGet
 * fills the slots and sets the claim button from hadFister, and GetReward sends the claim.
 */
using UnityEngine;

using Boomlagoon.JSON;
using System.Collections.Generic;
using System;


public class SClist : MonoBehaviour
{
	[HideInInspector]
	public int 	id;
	[HideInInspector]
	public int 	itemId;
	[HideInInspector]
	public string 	desc;
	[HideInInspector]
	public int  type = 6;
	[HideInInspector]
	public int 	value;
	
	public static int hadFister;
	
	private static List<SClist>	List_ = new List<SClist>();

	public static SClist ConventM(JSONObject obj)
	{
		SClist _info = new SClist();
		
		_info.type = Convert.ToInt32(obj.GetNumber("type"));
		
		_info.itemId = Convert.ToInt32(obj.GetNumber("itemId"));
		
		_info.desc = obj.GetString("desc");
		
		_info.value = Convert.ToInt32(obj.GetNumber("value"));
		
		List_.Add(_info);
		
		return _info;
	}
	
	void Start()
	{
		// Clearing before the request keeps rewards from an earlier visit from being listed twice.
		List_.Clear();
		SocketSend.SendMSG_53(UserBo.ub.userId);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject ,"HadGet"));	
	}
	public UITexture		gun_pic;
	public UILabel 			gun_name;
	public UILabel			gun_num;
	
	public UITexture[]		skill_pic;
	public UILabel[]		skill_name;
	public UILabel[]		skill_num;
	
	public GameObject		button;
	public GameObject		hadGetobj;
	void HadGet(bool T)
	{
		if(T)
		{
			int k = 0;
			Debug.Log("首次礼包奖品数量：" + List_.Count);
			for(int m = 0; m < List_.Count;m++)
			{
				try
				{
					// Types 9, 6 and 8 all write the one main slot, so the last such entry wins,
					// while each type 5 fills the next skill slot. An entry that throws, such as
					// one with a missing key or more skills than slots, is skipped without
					// advancing k.
					switch(List_[m].type)
					{
					case 9 : 
						gun_pic.mainTexture = Resources.Load("Module/" + List_[m].itemId) as Texture2D;
						gun_num.text = "x" + List_[m].value;
						gun_name.text = GunpartList.PList[List_[m].itemId].name;
						break;
					case 5 : 
						skill_pic[k].mainTexture = Resources.Load("Skills/" + SkillList.SkillsDic[List_[m].itemId].id) as Texture2D;
						skill_name[k].text = SkillList.SkillsDic[List_[m].itemId].name;
						skill_num[k].text = "x" + List_[m].value;
						k++;
						break;
					case 6 : 
						gun_pic.mainTexture = (Texture2D)Resources.Load("Others/money");
						gun_num.text = "x" + List_[m].value;
						gun_name.text = "钞票";
						break;
					case 8 : 
						gun_pic.mainTexture = (Texture2D)Resources.Load("Others/gold");
						gun_num.text = "x" + List_[m].value;
						gun_name.text = "金砖";
						break;
					default :
						break;
					}	
				}
				catch{}
				
			}
			
			// hadFister 1 shows the claim button, 0 hides it, and 2 hides it and shows the claimed
			// marker; other values change nothing.
			if(hadFister == 1){
				button.SetActive(true);
			}else if(hadFister == 0){
				button.SetActive(false);
			}else if(hadFister == 2)
			{
				button.SetActive(false);
				hadGetobj.SetActive(true);
			}
		}
	}
	
	void GetReward()
	{
		SocketSend.SendMSG_58(UserBo.ub.userId, 1, 0);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject ,"HadGetReward"));
	}
	void HadGetReward(bool T)
	{
		if(T && SocketReceive.issucceed)
		{
			button.SetActive(false);
			hadGetobj.SetActive(true);
		}
	}
}
