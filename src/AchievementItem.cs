/*
 * Builds one row of the achievement list from the entry SSAchievementList.SAList[num] and pays out
 * its reward. GetAction must run first. It stores the entry index and reward type, fills the three
 * labels, and picks which of the three obj states to show. That choice comes from a PlayerPrefs
 * flag keyed by the achievement id and from the player's current progress. GetAcieve then credits
 * UserBo.ub, sets that flag to 1 so later builds show the row as claimed, and sends "GetActionDo"
 * to xszd.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {
	public UILabel[] mes;
	public GameObject[] GetPic;
	public GameObject[] obj;
	public GameObject[] ShowPic;//0gold 1vrmb 2pass 3kill 4level
	public GameObject xszd;
	private int rewardType;
	private int location;
	/// <summary>
	/// The amount is parsed back from mes[2], which GetAction filled with the entry's reward.
	/// rewardType 3 adds to userMoney and 4 to userVRmb; any other type grants nothing but still
	/// marks the entry claimed.
	/// </summary>
	public void GetAcieve(){
		switch(rewardType){
		case 3:
			UserBo.ub.userMoney+=int.Parse(mes[2].text);
			break;
		case 4:
			UserBo.ub.userVRmb+=int.Parse(mes[2].text);
			break;
		}

		// obj[0] is the claimable state and obj[1] the claimed state, the same layout GetAction
		// shows when the stored flag is 1.
		obj[0].SetActive(false);
		obj[1].SetActive(true);
		PlayerPrefs.SetInt(SSAchievementList.SAList[location].achieveId+"",1);
		xszd.SendMessage("GetActionDo");
	}
	public void GetAction(int num){
		location=num;
		mes[0].text=SSAchievementList.SAList[num].achieveTitle;
		mes[1].text=SSAchievementList.SAList[num].title;
		mes[2].text=SSAchievementList.SAList[num].reward+"";
		// A stored flag below 1, including the 0 returned for a key never written, counts as
		// unclaimed. The entry's type then picks the progress value compared with
		// achieveCondition: 1 user level, 2 "KilledAll", 3 "PassedAll", 4 userMoney, 5 userVRmb.
		if(PlayerPrefs.GetInt(SSAchievementList.SAList[num].achieveId+"")<1){
			switch(SSAchievementList.SAList[num].type){
			case 1:
				if(SSAchievementList.SAList[num].achieveCondition<=UserBo.ub.userLv){
					obj[0].SetActive(true);
					obj[1].SetActive(false);
					obj[2].SetActive(false);
				}else{
					obj[0].SetActive(false);
					obj[1].SetActive(false);
					obj[2].SetActive(true);
					// Unfinished rows get "1" appended to their object name and claimed rows get
					// "2"; rows that are reached but unclaimed keep their name.
					transform.name+="1";
					// Multiplying by 1f forces float division, so level 3 against a condition of
					// 10 gives a slider value of 0.3 rather than the integer result 0.
					obj[2].GetComponent<UISlider>().sliderValue=UserBo.ub.userLv/(SSAchievementList.SAList[num].achieveCondition*1f);
				}
				ShowPic[4].SetActive(true);
				break;
			case 2:
				int tempK=PlayerPrefs.GetInt("KilledAll");
				if(SSAchievementList.SAList[num].achieveCondition<=tempK){
					obj[0].SetActive(true);
					obj[1].SetActive(false);
					obj[2].SetActive(false);
				}else{
					obj[0].SetActive(false);
					obj[1].SetActive(false);
					obj[2].SetActive(true);
					transform.name+="1";
					obj[2].GetComponent<UISlider>().sliderValue=tempK/(SSAchievementList.SAList[num].achieveCondition*1f);
				}
				ShowPic[3].SetActive(true);
				break;
			case 3:
				int tempP=PlayerPrefs.GetInt("PassedAll");
				if(SSAchievementList.SAList[num].achieveCondition<=tempP){
					obj[0].SetActive(true);
					obj[1].SetActive(false);
					obj[2].SetActive(false);
				}else{
					obj[0].SetActive(false);
					obj[1].SetActive(false);
					obj[2].SetActive(true);
					transform.name+="1";
					obj[2].GetComponent<UISlider>().sliderValue=tempP/(SSAchievementList.SAList[num].achieveCondition*1f);
				}
				ShowPic[2].SetActive(true);
				break;
			case 4:
				if(SSAchievementList.SAList[num].achieveCondition<=UserBo.ub.userMoney){
					obj[0].SetActive(true);
					obj[1].SetActive(false);
					obj[2].SetActive(false);
				}else{
					obj[0].SetActive(false);
					obj[1].SetActive(false);
					obj[2].SetActive(true);
					transform.name+="1";
					obj[2].GetComponent<UISlider>().sliderValue=UserBo.ub.userMoney/(SSAchievementList.SAList[num].achieveCondition*1f);
				}
				ShowPic[0].SetActive(true);
				break;
			case 5:
				if(SSAchievementList.SAList[num].achieveCondition<=UserBo.ub.userVRmb){
					obj[0].SetActive(true);
					obj[1].SetActive(false);
					obj[2].SetActive(false);
				}else{
					obj[0].SetActive(false);
					obj[1].SetActive(false);
					obj[2].SetActive(true);
					transform.name+="1";
					obj[2].GetComponent<UISlider>().sliderValue=UserBo.ub.userVRmb/(SSAchievementList.SAList[num].achieveCondition*1f);
				}
				ShowPic[1].SetActive(true);
				break;
			}
		}else{
			obj[0].SetActive(false);
			obj[1].SetActive(true);
			obj[2].SetActive(false);
			transform.name+="2";
			switch(SSAchievementList.SAList[num].type){
			case 1:
				ShowPic[4].SetActive(true);
				break;
			case 2:
				ShowPic[3].SetActive(true);
				break;
			case 3:
				ShowPic[2].SetActive(true);
				break;
			case 4:
				ShowPic[0].SetActive(true);
				break;
			case 5:
				ShowPic[1].SetActive(true);
				break;
			}
		}
		// The stored rewardType is what GetAcieve later reads to choose which balance to credit.
		rewardType=SSAchievementList.SAList[num].rewardType;
		switch(rewardType){
		case 3:
			GetPic[0].SetActive(true);
			break;
		case 4:
			GetPic[1].SetActive(true);
			break;
		}
		// The parent grid is laid out again so this row's new name and shown state take effect.
		transform.parent.GetComponent<UIGrid>().Reposition();
	}
}
