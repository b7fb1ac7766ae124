/*
 * Drives one reward row in one of two modes picked by itemType: "qiandao" reads sign-in rewards
 * from JLList.Login, and any other value reads achievements from SSAchievementList.SAList.
 * GetAction fills the row and stores the ids, and ShowLibao opens the detail panel for sign-in
 * rows. GetActionDo sends the claim with SendMSG_58 and waits through ShuJuQingQiu.QingQiu, which
 * calls HadGet. GetAction has to run before the others, because they use the stored nowid and loc.
 */
using UnityEngine;
using Boomlagoon.JSON;
using P31RestKit;

public class JLMes : MonoBehaviour
{
	public Collider col;
	
	public GameObject hadDone;
	public UISprite Bao;
	public UILabel _name;
	public UITexture pic;
	public UILabel _num;
	public UILabel dec;
	public UILabel statue;
	public string itemType = "qiandao";
	/// <summary>
	/// In sign-in mode nowid holds a server id (Login[id].id). In achievement mode it holds a list
	/// index, which is turned into achieveId only when the claim is sent.
	/// </summary>
	private int nowid;
	public GameObject lbmes;
	public GameObject buttons;
	/// <summary>
	/// loc is the sign-in list index and is set only in sign-in mode.
	/// </summary>
	private int loc;
	void GetAction(int id)
	{
		if(itemType == "qiandao")
		{
			loc = id;
			nowid = JLList.Login[id].id;
			// Reward type 1 is experience, 6 cash and 8 gold; type 5 and unknown types leave the
			// name and picture as they were.
			switch(JLList.Login[id].type)
			{
			case 1 :
				_name.text = "Exp";
				pic.mainTexture = Resources.Load("Others/exp") as Texture2D;
				break;
			case 5 : break;
			case 6 :
				if(Localization.language == "中文")
					_name.text = "钞票";
				else
					_name.text = "cash";
				pic.mainTexture  = (Texture2D)Resources.Load("Others/money");
				break;
			case 8 :
				if(Localization.language == "中文")
					_name.text = "金砖";
				else
					_name.text = "gold";
				pic.mainTexture = (Texture2D)Resources.Load("Others/gold");
				break;
			default :
				break;	
			}
			
			// qiandao 1 means claimed and 2 claimable; any other value means not yet reached,
			// which greys the row.
			if(JLList.Login[id].qiandao == 1)
			{
				pic.color = Color.white;
				col.GetComponent<UISprite>().color = Color.white;
				Bao.color = Color.grey;
				hadDone.SetActive(true);
				if(Localization.language == "中文"){
					_num.text="已领取";
				}else{
					_num.text="Claimed";
				}
			}
			else if(JLList.Login[id].qiandao == 2)
			{
				pic.color = Color.white;
				col.GetComponent<UISprite>().color = Color.white;
				Bao.color = Color.white;
				hadDone.SetActive(false);
				if(Localization.language == "中文"){
					_num.text="可领取";
				}else{
					_num.text="Claim the rewards";
				}
			}	
			else
			{
				pic.color = Color.gray;
				col.GetComponent<UISprite>().color = Color.gray;	
				Bao.color = Color.gray;	
				hadDone.SetActive(false);
				if(Localization.language == "中文"){
					_num.text ="未达到";
				}else{
					_num.text ="Not complete";
				}	
			}
			dec.text = JLList.Login[id].dayCountDes;
		}
		else
		{
			
			nowid = id;
			switch(SSAchievementList.SAList[id].rewardType)
			{
			case 1 :
				pic.mainTexture = Resources.Load("Others/exp") as Texture2D;
				break;
			case 3 :
				pic.mainTexture  = (Texture2D)Resources.Load("Others/money");
				break;
			case 4 :
				pic.mainTexture = (Texture2D)Resources.Load("Others/gold");
				break;
			default :
				break;	
			}	
			_name.text 	= SSAchievementList.SAList[id].achieveTitle;
			_num.text 	= SSAchievementList.SAList[id].reward.ToString();
			dec.text = SSAchievementList.SAList[id].desc;
			// isSua 0 disables the collider so the row cannot be tapped, and 1 means complete and
			// claimable. Any other value is treated as already claimed and also disables the
			// collider.
			if(SSAchievementList.SAList[id].isSua == 0)
			{
				Bao.color = new Color(0.35f,0.35f,0.35f,1f);
				
				if(Localization.language == "中文"){
					statue.text = "未达到";
					col.GetComponent<UILabel>().text = "不能领取";
				}else{
					statue.text = "Not complete";
					col.GetComponent<UILabel>().text = "Cannot claim";
				}
				col.enabled = false;
				col.GetComponent<UILabel>().color = Color.gray;
				statue.color = new Color(0f,0f,0f,0.6f);
				statue.effectColor = new Color(0.25f,0.25f,0.25f,1f);
			} 
			else if(SSAchievementList.SAList[id].isSua == 1)
			{
				if(Localization.language == "中文")
					statue.text = "已达成";
				else{
					statue.text = "Complete";
					col.GetComponent<UILabel>().text = "Can claim";
				}
				Bao.color = Color.white;
				statue.color = new Color(1f,1f,1f);
				statue.effectColor = new Color(0.7f,1f,0.6f,1f);
				// Moves the parent list (JLList.Rpoint) to y -loc*136-400; with loc 0 that is -400.
				transform.parent.parent.SendMessage("Rpoint",-loc*136-400);
			}
			else
			{
				if(Localization.language == "中文"){
					statue.text = "已达成";
					col.GetComponent<UILabel>().text = "已领取";
				}else{
					statue.text = "Complete";
					col.GetComponent<UILabel>().text = "Claimed";
				}
				statue.color = new Color(1f,1f,1f,1f);
				statue.effectColor = new Color(0.7f,1f,0.6f,1f);
				col.enabled = false;
				Bao.color = new Color(0.35f,0.35f,0.35f,1f);
				col.GetComponent<UILabel>().color = Color.gray;
			}
		}
	}

	void ShowLibao(){
		if(itemType == "qiandao")
		{
			lbmes.SetActive(true);
			lbmes.SendMessage("GetMes",loc);
			// The claim buttons in the panel appear only for a claimable day (qiandao 2).
			if(JLList.Login[loc].qiandao == 2){
				buttons.SetActive(true);
			}else{
				buttons.SetActive(false);
			}
			JLItem.local = loc;
		}
	}
	
	void GetActionDo()
	{
		if(itemType == "qiandao"){
			// Claim kind 3 is sent with the sign-in id, and kind 5 with the achievement's
			// achieveId.
			SocketSend.SendMSG_58(UserBo.ub.userId, 3, nowid);	
		}else{
			SocketSend.SendMSG_58(UserBo.ub.userId, 5, SSAchievementList.SAList[nowid].achieveId);	
		}
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject ,"HadGet"));			
	}
	
	
	void HadGet(bool T)
	{
		// Both the request callback and the server's success flag must be true. Writing qiandao 1
		// into the shared list keeps the claimed state if the row is rebuilt.
		if(T && SocketReceive.issucceed)
		{
			lbmes.SetActive(false);
			if(itemType == "qiandao"){
				JLList.Login[loc].qiandao = 1;
				hadDone.SetActive(true);
			}else{
				col.enabled = false;
				if(Localization.language == "中文"){
					col.GetComponent<UILabel>().text = "已领取";
				}else{
					col.GetComponent<UILabel>().text = "Claimed";
				}
				col.GetComponent<UILabel>().color = Color.gray;
			}
			
			if(Localization.language == "中文")
				Huodong_MsgBar.myText = "您已成功领取奖励！";
			else
				Huodong_MsgBar.myText = "You have successfully claimed the rewards！";
		}
	}
}
