/*
 * Builds the chapter and stage lists of a stage-selection screen from userDramaId and runs the
 * sweep flow. Start creates chapter entries and calls PointNow for the last one. PointNow rebuilds
 * five stage entries and, on its first run, clicks one. GetGuanKa records the picked stage and
 * sets the buttons. AskSd, BeginSaoDang and HadSaoDang show, request and apply a sweep.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelect : MonoBehaviour {

	public GameObject item_zj;
	public GameObject item_gk;
	public UIGrid grid_zj;
	public UIGrid grid_gk;
	private GameObject clone;
	public UILabel Sdcs;
	private int chaptercunt;

	private List<GameObject> zhangjie = new List<GameObject>();
	private List<GameObject> guanka = new List<GameObject>();

	// Use this for initialization
	public static int now_location = -1;
	void Start () {
		Debug.Log("UserBo.ub.userDramaId:" + UserBo.ub.userDramaId);
		// Chapter count is userDramaId divided by 5, rounded up, then kept to 1..6: 12 gives 3, 10
		// gives 2, 0 gives 1.
		if( UserBo.ub.userDramaId % 5 == 0 ){
			chaptercunt = (UserBo.ub.userDramaId / 5);
		}else{
			chaptercunt = (UserBo.ub.userDramaId / 5) + 1;
		}
		if( chaptercunt < 1 )
			chaptercunt = 1;
		if( chaptercunt > 6 )
			chaptercunt = 6;
		Debug.Log("chaptercunt:" + chaptercunt);
		for (int i = 0; i < chaptercunt; i++) {
			clone = Instantiate(item_zj) as GameObject;
			clone.transform.parent = grid_zj.transform;
			clone.transform.localPosition = new Vector3(0,0,0);
			clone.transform.localScale = new Vector3(1,1,1);
			// inter carries the chapter index 0..count-1; ChapterList.CList needs at least
			// chaptercunt entries.
			clone.GetComponent<SendMessageTo>().inter = i;
			clone.transform.FindChild("Label_Name").GetComponent<UILabel>().text = ChapterList.CList[i].chapterName;
			if( Localization.language=="中文")
				clone.transform.FindChild("Label_Num").GetComponent<UILabel>().text = "第"+(i+1)+"章";
			else
				clone.transform.FindChild("Label_Num").GetComponent<UILabel>().text = "Chapter "+(i+1);
			zhangjie.Add(clone);
		}
		grid_zj.Reposition();
		// now_location is static and keeps its value between scene loads, so it is reset to keep
		// PointNow from returning early.
		now_location = -1;
		PointNow(chaptercunt-1);
		Sdcs.text = UserBo.ub.fireTime.ToString();
		XSZD.cando = true;
	}
	void PointNow(int location){
		//改变显示章节和刷新关卡
		if(now_location==location)return;
		now_location = location;
		guanka.Clear();
		foreach(Transform item in grid_gk.transform){
			Destroy(item.gameObject);
		}
		// Destroy takes effect only at the end of the frame, so children are detached to keep
		// Reposition from laying out the old entries.
		grid_gk.transform.DetachChildren ();
		grid_gk.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		for(int i =1; i <= 5;i++){
			clone = Instantiate(item_gk) as GameObject;
			clone.transform.parent = grid_gk.transform;
			clone.transform.localPosition = new Vector3(0,0,0);
			clone.transform.localScale = new Vector3(1,1,1);
			// Chapter index location holds stages location*5+1 to location*5+5: index 2 gives 11
			// to 15.
			clone.SendMessage("GuanKaMes",location*5+i);
			guanka.Add(clone);
		}
		grid_gk.Reposition();
		for(int j = 0 ; j< zhangjie.Count; j++){
			if(j==location){
				zhangjie[j].transform.FindChild("bg").GetComponent<UISprite>().color = Color.white;
			}else{
				zhangjie[j].transform.FindChild("bg").GetComponent<UISprite>().color = Color.gray;
			}
		}
		// Only on the first build, the stage matching userDramaId is clicked automatically; the
		// slot is kept inside 0..4 so the nearest stage of the shown chapter is picked.
		if(first<1){
			guanka[Mathf.Clamp(UserBo.ub.userDramaId - location*5 - 1, 0, guanka.Count - 1)].SendMessage ("OnClick");
			first++;
		}else{
			// After the first build, a chapter change hides both buttons until GetGuanKa sets them
			// again.
			buttons[0].SetActive (false);
			buttons[1].SetActive (false);
		}
		
	}

	public static int exp;
	public static int money;
	public static int nowID;

	/// <summary>
	/// The rewards and goals of stage id for the result panel (exp, money, ResultShow.Tags), from the
	/// tables the stage choice reads them from; for a fight that does not start from the stage choice.
	/// </summary>
	public static void ForStage(int id){
		exp = Reward.rewardExp[GameInfo.DicGameInfo[id].rewardId].rewardNum;
		money = Reward.rewardCash[GameInfo.DicGameInfo[id].rewardId].rewardNum;
		int tagIndex = 0;
		for(int x = 0; x < AchievementList.AList.Count; x++)
		{
			// Matching achievement ids fill ResultShow.Tags from index 0 in list order, so Tags
			// must be long enough for every match.
			if(AchievementList.AList[x].locationId == id) ResultShow.Tags[tagIndex++] = AchievementList.AList[x].id;
		}
	}
	private int first;
	public GameObject[] buttons;
	public void GetGuanKa(int id,bool canSD){
		//获得当前关卡ID
		nowID = id;
		// The stage id and user id lead the array; the third field is 1 and the rest are 0.
		ReadyInGame.gameID=new int[8]{nowID, UserBo.ub.userId, 1, 0, 0, 0, 0, 0};
		// buttons[1] shows only for stages up to userDramaId; buttons[0] follows canSD.
		if(UserBo.ub.userDramaId>=id){
			buttons[1].SetActive(true);
		}else{
			buttons[1].SetActive(false);
		}
		if(canSD){
			buttons[0].SetActive(true);
		}else{
			buttons[0].SetActive(false);
		}
		for(int i =0 ; i < guanka.Count ;i++){
			// The frame marks slot (id-1)%5 in the chapter: stage 12 marks slot 1.
			if(i==(id-1)%5){
				guanka[i].transform.FindChild("kuang").gameObject.SetActive(true);
			}else{
				guanka[i].transform.FindChild("kuang").gameObject.SetActive(false);
			}
		}
		
	}
	public GameObject Mession;
	public void GoInGame(){
		Mession.SetActive(true);
	}
	
	public GameObject askSD;
	public GameObject SDresult;
	public UILabel ask_desc;
	public UILabel[] ask_exp;
	public UILabel[] ask_money;
	void AskSd(){
		//扫荡确认弹窗
		ask_desc.text = GameInfo.DicGameInfo[nowID].name;
		// Both label pairs show the same static exp and money, which must be set before this popup
		// opens.
		ask_exp[0].text = "EXP:"+exp.ToString();
		ask_money[0].text = "x"+money.ToString();
		ask_exp[1].text = "EXP:"+exp.ToString();
		ask_money[1].text = "x"+money.ToString();
		askSD.SetActive(true);
	}
	void BeginSaoDang(){
		//开始扫荡
		if(UserBo.ub.userPower < UserHpList.gameCostPower){
			if(Localization.language=="中文")
				PopupPanel.Ask(null, string.Empty, "体力不够扫荡。");
			else
				PopupPanel.Ask(null, string.Empty, "Need More SP。");
			return;
		}
		if(UserBo.ub.fireTime<1){
			//扫荡次数不够 提示提升VIP等级
			if(Localization.language=="中文")
				PopupPanel.Ask(gameObject,"GoinVIP","扫荡次数不够,提高VIP等级可以增加扫荡次数，是否要升级VIP？");
			else
				PopupPanel.Ask(gameObject,"GoinVIP","Not enough mopping-ups, upgrade VIP level to increase the times. Confirm to upgrade？");
			return;
		}
		SocketSend.SendMSG_127(UserBo.ub.userId, nowID);			//发送socket
		// The request coroutine gets this object and the method name HadSaoDang, which takes a
		// bool outcome.
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadSaoDang"));		//数据请求
	}
	public CreatBuilding cb;
	void GoinVIP(){
		
		// Hands off to cb.HuoDongRK(2), then hides the popup and this whole screen.
		cb.HuoDongRK(2);
		askSD.SetActive(false);
		gameObject.SetActive(false);
	}
	public static int SaoDangMoKuai;
	public UILabel r_mokuai_num;
	public GameObject r_mokuai;
	void HadSaoDang(bool T){
		//扫荡成功
		if(T){
			askSD.SetActive(false);
			SDresult.SetActive(true);
			if(SaoDangMoKuai>0){
				r_mokuai.gameObject.SetActive(true);
				r_mokuai_num.text = "x"+SaoDangMoKuai.ToString();
				// Parts are added with type 1 and the swept count; SaoDangMoKuai is zeroed
				// afterwards so the same drop is not applied twice.
				UserGunParts.UpDatePart(1,SaoDangMoKuai,0);	//更新零件
			}else{
				r_mokuai.gameObject.SetActive(false);
			}
			SaoDangMoKuai = 0;
			// fireTime is kept from going below 0, and the sweep button hides once no sweeps
			// remain.
			if(UserBo.ub.fireTime<=0){
				UserBo.ub.fireTime=0;
				buttons[0].SetActive(false);
			}
			Sdcs.text = UserBo.ub.fireTime.ToString();
		}
	}
	void CloseSaoDang(){
		//关闭扫荡 回概述页
		askSD.SetActive(false);
		SDresult.SetActive(false);
	}
	
	
	
}
