/*
 * Runs the sweep panel. OnEnable lists stages 1 to 20 that have at least 3 completed achievements
 * and reads the used count from build 8003's value and the cap from build 8001's level times 5. A
 * row click reaches ListCick, which opens the confirm panel. Confirming shows the reward preview,
 * and claiming raises the count, stores it in HadBuildList and sends the stage to the server.
 */
using UnityEngine;

public class SaoDang : MonoBehaviour {

	public UIPanel ThisPanel;
	
	public GameObject SaoDangRoot;
	public GameObject ListItem;
	public GameObject MyGrid;

	public GameObject ConfirmPanel;
	public GameObject ResultPanel;
	public GameObject FailPanel;

	GameObject clone;

	public UILabel ConfirmName;
	public UILabel ConfirmMoney;
	public UILabel ConfirmEXP;

	public UILabel ResultMoney;
	public UILabel ResultEXP;
	
	public UILabel LeftCount;
	public UILabel Money;
	
	int SelNum;
	
	public static int MaxCount;
	public static int NowCount;
	int thisBuildID;

	void Start () {
		// Scales the panel's clip rectangle and the grid's start from a 960x640 layout.
		ThisPanel.SetRect(0 * 1, 2.1f * Screen.height / 640, 572.2f * Screen.width / 960, 255.12f * Screen.height / 640);
		MyGrid.transform.localPosition = new Vector3(0, 105f * Screen.height / 640,0);
	}
	
	void ButtonAction(int ButtonNum)
	{
		switch(ButtonNum){
		case 0:
			SaoDangRoot.gameObject.SetActive (false);
			break;
		
		case 1:
			ConfirmPanel.gameObject.SetActive (false);	//取消确认
			break;
		
		case 2:	//确认
			ConfirmPanel.gameObject.SetActive (false);	//关闭确认界面
			// Checks the cap again, and the result panel opens only while count is below cap.
			if(NowCount < MaxCount){
				int thisRewardID = GameInfo.DicGameInfo[SelNum].rewardId;
				ResultEXP.text = "EXP:" + Reward.rewardExp[thisRewardID].rewardNum.ToString();
				ResultMoney.text = Reward.rewardCash[thisRewardID].rewardNum.ToString();
				ResultPanel.gameObject.SetActive (true);	//显示结果
			}
			break;	
		
		case 3:	//完成
			break;
		
		case 4:	//确认领取
			// The count is raised locally before the server answers; ShowNow then hides the result
			// panel.
			NowCount ++;
			HadBuildList.HList[thisBuildID].value = NowCount;
			LeftCount.text = "剩余:" + NowCount.ToString() + "/" + MaxCount.ToString();
			if(NowCount >= MaxCount){
				LeftCount.color = new Color(1,0.3f,0,1);
			}
			SocketSend.SendMSG_127 (UserBo.ub.userId,SelNum);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"ShowNow"));
			break;

		case 5:
			FailPanel.gameObject.SetActive (false);
			break;
		}
	}
	void ShowNow(bool T)
	{
		ResultPanel.gameObject.SetActive (false);
	}
	
	void ListCick(int NowNum)
	{
		SelNum = NowNum;
		if(NowCount < MaxCount){
			ConfirmName.text = GameInfo.DicGameInfo[SelNum].name;
			int thisRewardID = GameInfo.DicGameInfo[SelNum].rewardId;
			ConfirmEXP.text = "EXP:" + Reward.rewardExp[thisRewardID].rewardNum.ToString();
			ConfirmMoney.text = Reward.rewardCash[thisRewardID].rewardNum.ToString();
			ConfirmPanel.gameObject.SetActive (true);
		}
	}
	
	void OnEnable ()
	{	
		int j = 0;
		
		
		foreach(Transform child in MyGrid.transform) {	//删除重复的数据
	    	Destroy(child.gameObject);
		}
		
		// Index 0 is unused, so stage i maps to LocationCount[i].
		int[] LocationCount = new int[21];	//0空
		
		for(int i = 1; i <= 20; i++){	//开始 把没有完全通关的关卡筛选出来
			for(int k = 0; k < AchievementList.AList.Count; k++){
				// An achievement counts for stage i when its locationId matches the stage's queue
				// and its target's isSuccess is 1.
				if(AchievementList.AList[k].locationId == GameInfo.DicGameInfo[i].queue){
					if(TagetList.TList[AchievementList.AList[k].id].isSuccess == 1){
						LocationCount[i] ++;
					}
				}	
			}
			
			Debug.Log ("关卡"+i.ToString ()+"成就"+LocationCount[i].ToString ());
			
			// Example: a stage with 2 completed achievements is left out and one with 3 is listed.
			if(LocationCount[i] >= 3){
				clone = Instantiate(ListItem) as GameObject;
				clone.transform.parent = MyGrid.transform;
				// Rows are placed 50 units apart, downward, in list order.
				clone.transform.localPosition = new Vector3(0,j * -50,0);
				clone.transform.localScale = new Vector3(1,1,1);
				clone.gameObject.SetActive (true);
				clone.name = "ListItem" + i;
				clone.SendMessage ("GetMes",i);
				j++;
			}
		}
		
		// If several entries match, the last one wins. If none is 8003, NowCount keeps its earlier
		// static value. Example: level 3 gives a cap of 15.
		for(int i = 0; i < HadBuildList.HList.Count; i++){
			if(HadBuildList.HList[i].buildId == 8003){
				thisBuildID = i;
				NowCount = HadBuildList.HList[i].value;
			}
			
			if(HadBuildList.HList[i].buildId == 8001){
				MaxCount = HadBuildList.HList[i].buildLv * 5;
			}
		}
		
		// Example: "剩余:4/15". The label turns orange once the count reaches the cap.
		LeftCount.text = "剩余:" + NowCount.ToString() + "/" + MaxCount.ToString();
		if(NowCount >= MaxCount){
			LeftCount.color = new Color(1,0.3f,0,1);
		}
	}
	
	void Update () {
		
	}
}
