/*
 * Runs the message panel. While the list is closed, it polls the server every 15 seconds for
 * unread status. When the list opens, it requests one of three categories (system, friend or
 * reward) and rebuilds the rows once SocketReceive.result reports the reply. UI buttons reach
 * ButtonAction by number, and list rows call OpenDetail with their index into
 * GetMessage.messagelist. The detail view picks its reward, close or invite buttons from the
 * category and the message's flags. State is shared through statics: OpenMe opens or closes the
 * list (MsgSystem also toggles it), NowSort selects the category, and checkProgress and ifOpen
 * mark which reply Update is waiting for.
 */
using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

public class MsgCheck : MonoBehaviour {
	
	public UISprite ResultPanel;
	public UILabel ResultText;
	public ChangeMenu all;
	
	public UILabel[] SortLabel;

	public GameObject MsgRes;
	public GameObject MsgDetail;
	
	public GameObject Detail_Reward;
	public GameObject Detail_Close;
	public GameObject Detail_Invite;
	public GameObject bt_recive;
	
	public UILabel Detail_Sender;
	public UILabel Detail_Date;
	public UILabel Detail_Content;
	public UILabel Detail_Time;

	public GameObject ListObj;
	/// <summary>
	/// Holds only the most recently instantiated row, during the build loop in Update.
	/// </summary>
	GameObject Clone;
	
	public Transform itemparent;

	/// <summary>
	/// Holds every row built for the current list. Each new request destroys and clears them first,
	/// so old rows never pile up in the grid.
	/// </summary>
	List<GameObject> obj = new List<GameObject>();

	public UITexture MsgBG;
	public UISprite Sort1;
	public UISprite Sort2;
	public UISprite Sort3;
	
	public static int NowMsgID;
	/// <summary>
	/// 1 system, 2 friend, 3 reward. This matches the category argument sent with SendMSG_21 and
	/// the SortLabel index.
	/// </summary>
	public static int NowSort = 1;
	public static bool ifInvite;	//是否为邀请函
	public static int MissionID;	//邀请内容
	public static float MissionTime;
	/// <summary>
	/// 0 means closed and any positive value means open. Update reacts to a change on the next
	/// frame.
	/// </summary>
	public static int OpenMe;	//确认列表是否打开
	int NowMsgNum;	//当前点击对话ID
	
	/// <summary>
	/// Becomes true once rows are built for the current reply. Setting it back to false makes
	/// Update rebuild the list when SocketReceive.result is next true.
	/// </summary>
	bool ifOpen = false;
	
	const float checkTime = 15f;	//更新消息的间隔
	/// <summary>
	/// Seconds since the last poll. Closing the list sets it to checkTime - 1, so the next poll
	/// comes about one second later.
	/// </summary>
	float CheckChache;
	
	/// <summary>
	/// A positive value means the last claim got something. ReciveDown reads it and resets it to 0.
	/// </summary>
	public static int recive_result;
	/// <summary>
	/// Seconds left for the result popup. Update also uses it directly as the alpha of the panel
	/// and text while it counts down from 3.
	/// </summary>
	float resultT;
	
	/// <summary>
	/// Swings between about 0.5 and 1. FlashS true means it is falling.
	/// </summary>
	float FlashT = 1f;	//标记下拉菜单闪烁
	bool FlashS = true;

	void Start(){
		CheckNew ();	//页面加载时，获取是否有未读信息
	}

	void loadingDown()
	{

	}
	
	/// <summary>
	/// Called through ShuJuQingQiu after the claim-all request in case 4. It shows the result popup
	/// for 3 seconds, drops the current rows and asks for the reward list again; ifOpen is false so
	/// Update rebuilds it.
	/// </summary>
	void ReciveDown()	//领取奖励按钮
	{
		MsgRes.gameObject.SetActive(true);
		
		if(recive_result > 0){
			ResultText.text = "领取完毕！";
		}else{
			ResultText.text = "没有未领取的奖励";
		}
		resultT = 3;
		recive_result = 0;
		foreach (GameObject go in obj) {
			Destroy (go);
		}
		obj.Clear();
		
		SocketSend.SendMSG_21 (UserBo.ub.userId, 3, 1);	//查看是否有奖励信息
		ifOpen = false;
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"loadingDown"));
	}
	
	/// <summary>
	/// Asks with category -1. checkProgress = 1 makes Update copy SocketReceive.hadmessage into
	/// MsgSystem.newMsg when the reply arrives.
	/// </summary>
	void CheckNew()	//获取是否有未读信息
	{
		SocketSend.SendMSG_21 (UserBo.ub.userId, -1, 0);
		checkProgress = 1;
	}
	
	void OpenDetail(int DetailNum)	//打开对话框
	{
		// DetailNum is the list index MsgList got from GetAction; NowMsgNum keeps the server id
		// for the later mark-read and claim calls.
		NowMsgNum = GetMessage.messagelist[DetailNum].id;
		
		// A positive missionId marks an invitation, and its MissionTime is counted down in Update
		// while the detail is shown.
		if(GetMessage.messagelist[DetailNum].missionId > 0){
			ifInvite = true;
			MissionID = GetMessage.messagelist[DetailNum].missionId;
			MissionTime = GetMessage.messagelist[DetailNum].missionTime;
			Detail_Time.gameObject.SetActive (true);
		}else{
			ifInvite = false;
			Detail_Time.gameObject.SetActive (false);
		}
	
		MsgDetail.gameObject.SetActive (true);	//纯文本内容
		Detail_Content.text = GetMessage.messagelist[DetailNum].message;
		Detail_Date.text = GetMessage.messagelist[DetailNum].date;
		Detail_Sender.text = GetMessage.messagelist[DetailNum].fromUserName;	//角色姓名
		//图片与按钮	
		if(NowSort == 3){
			if(GetMessage.messagelist[DetailNum].hasRead > 0){	//是否领取过奖励
				//能领取邮件
				Detail_Reward.gameObject.SetActive (true);	//领取按钮
				Detail_Close.gameObject.SetActive (false);	//关闭按钮
				Detail_Invite.gameObject.SetActive (false);	//邀请按钮
			}else{
				//已领取过的状态	无按钮
				Detail_Reward.gameObject.SetActive (false);	//领取按钮
				Detail_Close.gameObject.SetActive (true);	//关闭按钮
				Detail_Invite.gameObject.SetActive (false);	//邀请按钮
				Detail_Content.text = Detail_Content.text + "(已领取)";
			}
		}else{
			if(ifInvite){
				//有图片 有按钮
				Detail_Reward.gameObject.SetActive (false);	//领取按钮
				Detail_Close.gameObject.SetActive (false);	//关闭按钮
				Detail_Invite.gameObject.SetActive (true);	//邀请按钮
			}else{
				//无图片 有按钮
				Detail_Reward.gameObject.SetActive (false);	//领取按钮
				Detail_Close.gameObject.SetActive (true);	//关闭按钮
				Detail_Invite.gameObject.SetActive (false);	//邀请按钮
			}
		}
		
	}
	
	/// <summary>
	/// Cases 1 to 3 share a pattern: on first open they only set OpenMe, otherwise they destroy the
	/// current rows and clear ifOpen so Update rebuilds once the new reply is in.
	/// </summary>
	void ButtonAction(int bt_num)
	{
		switch(bt_num){
		case 0:	//关闭对话框
			OpenMe = 0;
			// Makes the next poll happen about one second after closing.
			CheckChache = checkTime - 1f;
			MsgBG.gameObject.SetActive (false);
			break;	
		case 1:	//系统信件按钮
			NowSort = 1;
			if(OpenMe == 0){
				OpenMe = 1;	
			}else{
				ifOpen = false;
				foreach (GameObject go in obj) {
					Destroy (go);
				}
				obj.Clear();
			}
			SocketSend.SendMSG_21 (UserBo.ub.userId, 1, 0);	//显示系统信息
			bt_recive.gameObject.SetActive(false);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"loadingDown"));
			break;
		case 2:	//好友按钮
			NowSort = 2;
			if(OpenMe == 0){
				OpenMe = 1;
			}else{
				ifOpen = false;
				foreach (GameObject go in obj) {
					Destroy (go);
				}
				obj.Clear();
			}
			SocketSend.SendMSG_21 (UserBo.ub.userId, 2, 0);	//显示好友信息
			bt_recive.gameObject.SetActive(false);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"loadingDown"));
			break;
		case 3:	//奖励按钮
			NowSort = 3;
			if(OpenMe == 0){
				OpenMe = 1;
			}else{
				ifOpen = false;
				foreach (GameObject go in obj) {
					Destroy (go);
				}
				obj.Clear();
			}
			SocketSend.SendMSG_21 (UserBo.ub.userId, 3, 0);	//显示奖励信息
			bt_recive.gameObject.SetActive(true);//领取按钮
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"loadingDown"));
			break;
			
		case 4:	//领取奖励按钮
			// Sends message id 0 here, while case 6 sends the open message's id.
			SocketSend.SendMSG_106 (UserBo.ub.userId, 0);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"ReciveDown"));
			break;
			
		case 5:	//对话框关闭按钮
			MsgDetail.gameObject.SetActive (false);
			// Marks the message read on the server, then LocalCheckNew may clear this category's
			// new mark.
			SocketSend.SendMSG_51 (UserBo.ub.userId, NowMsgNum);	//修改此邮件为已读
			LocalCheckNew();	//修改图标状态
			break;
			
		case 6:	//对话框领取按钮
			SocketSend.SendMSG_106 (UserBo.ub.userId, NowMsgNum);	//将当前邮件附属的金钱都领取
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"loadingDown"));
			MsgDetail.gameObject.SetActive (false);
			LocalCheckNew();	//修改图标状态
			break;
		
		case 7:	//对话框加入组队按钮
			MsgDetail.gameObject.SetActive (false);
			// The invitation's mission id becomes the team city id before ChangeMenu switches to
			// the team screen.
			Team3rd.nowCityId = MissionID;
			all.M3rd();	//进入组队
			SocketSend.SendMSG_51 (UserBo.ub.userId, NowMsgNum);	//修改此邮件为已读
			MsgBG.gameObject.SetActive (false);	//关闭列表背景
			LocalCheckNew();	//修改图标状态
			break;
			
		case 8:	//对话框拒绝按钮
			MsgDetail.gameObject.SetActive (false);
			SocketSend.SendMSG_51 (UserBo.ub.userId, NowMsgNum);	//修改此邮件为已读
			LocalCheckNew();	//修改图标状态
			break;
		}
	}
	
	/// <summary>
	/// Nonzero while waiting for the reply to CheckNew.
	/// </summary>
	int checkProgress = 0;
	void Update(){
		
		//更新消息计时器
		if(CheckChache < checkTime){
			CheckChache += Time.deltaTime;
		}else{
			// Polls only with the list background hidden and no loading indicator. Otherwise
			// CheckChache stays at checkTime and the check repeats each frame.
			if(!MsgBG.gameObject.activeSelf && !ShuJuQingQiu.quan_.gameObject.activeSelf){	//当列表没有打开，和没有loading的时候才能刷新
				CheckChache = 0;
				CheckNew ();
			}
		}
		
		if(ifInvite && MsgDetail.gameObject.activeSelf){	//更新邀请时间
			// Example: MissionTime 3725.4 floors to 3725 and shows as 01小时02分05秒. At 0 or below,
			// the invite button is swapped for close.
			if(MissionTime > 0){
				MissionTime -= Time.deltaTime;
				Detail_Time.text = "剩余接受邀请时间：" + ConvertSecondToTime (Mathf.FloorToInt(MissionTime));
			}else{
				Detail_Time.text = "邀请已过期";
				Detail_Invite.gameObject.SetActive (false);
				Detail_Close.gameObject.SetActive (true);
			}
		}
			
		// SocketReceive.result is also what the list build below waits on.
		if(checkProgress > 0 && SocketReceive.result){	//更新是否有新的邮件
			MsgSystem.newMsg = SocketReceive.hadmessage;
			checkProgress = 0;
		}
		
		if(OpenMe > 0){	//当列表为打开状态时	不断刷新标签的闪烁
			// FlashT falls from 1 to 0.5, then rises back to 1, giving roughly one blink per
			// second.
			if(FlashS==true){
				if(FlashT > 0.5f){
					FlashT -= Time.deltaTime;
				}else{
					FlashS = false;
				}
			}else{
				if(FlashT < 1){
					FlashT += Time.deltaTime;
				}else{
					FlashS = true;
				}
			}
			//以下为结果显示
			if(resultT > 0){
				resultT -= Time.deltaTime;
				ResultPanel.color = new Color(1,1,1,resultT);
				ResultText.color = new Color(1,1,1,resultT);				
			}else{
				MsgRes.gameObject.SetActive(false);	
			}
		//以下为未读菜单的闪烁
			if(SortLabel[1].text != "系统"){
				SortLabel[1].color = new Color(FlashT,FlashT,0.5f,1);
			}else{
				SortLabel[1].color = new Color(1,1,1,1);
			}
			if(SortLabel[2].text != "好友"){
				SortLabel[2].color = new Color(FlashT,FlashT,0.5f,1);
			}else{
				SortLabel[2].color = new Color(1,1,1,1);
			}
			if(SortLabel[3].text != "奖励"){
				SortLabel[3].color = new Color(FlashT,FlashT,0.5f,1);
			}else{
				SortLabel[3].color = new Color(1,1,1,1);
			}
		
			switch(NowSort){	//根据当前显示列表打高亮
			case 1:
				Sort1.color = new Color(1,1,1,1);
				Sort2.color = new Color(0.4f,0.4f,0.4f,1);
				Sort3.color = new Color(0.4f,0.4f,0.4f,1);
				break;
			case 2:
				Sort2.color = new Color(1,1,1,1);
				Sort1.color = new Color(0.4f,0.4f,0.4f,1);
				Sort3.color = new Color(0.4f,0.4f,0.4f,1);
				break;
			case 3:
				Sort3.color = new Color(1,1,1,1);
				Sort2.color = new Color(0.4f,0.4f,0.4f,1);
				Sort1.color = new Color(0.4f,0.4f,0.4f,1);
				break;
			}
			
			// Builds the rows only once per reply, when SocketReceive.result is true and ifOpen is
			// still false.
			if(!ifOpen){	//打开列表		接收到数据后生成
				
				if(SocketReceive.result){
					ifOpen = true;
					MsgBG.gameObject.SetActive (true);
					
					Debug.Log ("=Start check list=");
					
					for(int i = 0; i < GetMessage.messagelist.Count; i++){
						Debug.Log ("=Got " + (i+1).ToString () + " Msg=");
						Clone = Instantiate(ListObj) as GameObject;
						Clone.gameObject.SetActive(true);
					
						Clone.transform.parent = itemparent;
					
						Clone.transform.localPosition = new Vector3(0,0,0);
						Clone.transform.localScale = new Vector3(1,1,1);
					
						// The row fills itself from the same messagelist index through its
						// GetAction.
						Clone.SendMessage ("GetAction", i);
						
						obj.Add(Clone);
						Debug.Log ("=Add 1 list into msg list=");
					}
					
					//修改列表标题的新标志
					SortLabel[1].text = "系统";
					SortLabel[2].text = "好友";
					SortLabel[3].text = "奖励";
					// Only one label is flagged, chosen from newMsg; 4 puts the invite mark on the
					// system label.
					switch(MsgSystem.newMsg){
					case 1:
						SortLabel[1].text = "系统(新)";
						break;
					case 2:
						SortLabel[2].text = "好友(新)";
						break;
					case 3:
						SortLabel[3].text = "奖励(新)";
						break;
					case 4:	//临时加入	4代表临时添加的信息
						SortLabel[1].text = "新邀请!";
						break;
					}
				}
				
			}
	
		}else{
			// The list was closed through OpenMe = 0, so the background, popup and rows are torn
			// down once.
			if(ifOpen){	//当列表已经打开
				ifOpen = false;
				MsgBG.gameObject.SetActive (false);
				ResultPanel.gameObject.SetActive(false);
				foreach (GameObject go in obj) {
					Destroy (go);
				}
				obj.Clear();
			}
		}
	}
	
	/// <summary>
	/// Returns early if any message in the current list still has hasRead &gt; 0. Only when none
	/// remain does the current category's label lose its new mark.
	/// </summary>
	void LocalCheckNew()	//修改未读标题
	{	//因为本地已经阅读信件 刷新提示NEW功能
		for(int i = 0; i < GetMessage.messagelist.Count; i++){
			if(GetMessage.messagelist[i].hasRead > 0){
				return;
			}
		}
		
		switch (NowSort){
		case 1:
			SortLabel[1].text = "系统";
			break;
		case 2:
			SortLabel[2].text = "好友";
			break;
		case 3:
			SortLabel[3].text = "奖励";
			break;
		}			
	}
	
	//秒数转时间函数
	public static string ConvertSecondToTime (int seconds)  
	{  
	    // Example: 3725 seconds gives h = 1, m = (3725 - 3600) / 60 = 2, s = 125 % 60 = 5, so the
	    // result is "01小时02分05秒". Fields are padded to at least two digits.
	    int h = seconds / 3600;    
	    int m = (seconds - 3600 * h) / 60;    
	    int s = (seconds - 3600 * h) % 60;    
	    string timer =  h.ToString().PadLeft(2, '0') + "小时" + m.ToString().PadLeft(2, '0') + "分" + s.ToString().PadLeft(2, '0') + "秒";    
	    return timer;  
	} 

}
