/*
 * Shows one stage row in the sweep list. GetMes fills it from the stage number, Update turns its
 * button orange once SaoDang's count reaches the cap, and a button press sends the stage number to
 * SaoDangRoot's ListCick.
 */
using UnityEngine;

public class SaoDangItem : MonoBehaviour {

	public GameObject SaoDangRoot;
	
	public UILabel MyID;
	public UILabel MyName;
	public UILabel MyMoney;
	public UILabel MyEXP;
	
	public UILabel btLabel;

	int MyNum;

	void Start () {
	
	}
	
	void GetMes(int thisNum)
	{
		MyNum = thisNum;
		MyID.text = thisNum.ToString();
		MyName.text = GameInfo.DicGameInfo[thisNum].name;
		int thisRewardID = GameInfo.DicGameInfo[thisNum].rewardId;
		MyEXP.text = "EXP:" + Reward.rewardExp[thisRewardID].rewardNum.ToString();
		MyMoney.text = Reward.rewardCash[thisRewardID].rewardNum.ToString();
	}
	
	void Update () {
		if(SaoDang.NowCount >= SaoDang.MaxCount){
			btLabel.color = new Color(1,0.3f,0,1);
		}else{
			btLabel.color = new Color(1,1,1,1);
		}
	}
	void ButtonAction(int tn){
		SaoDangRoot.SendMessage ("ListCick", MyNum);
	}
}
