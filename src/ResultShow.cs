/*
 * Shows the end-of-level result. GetResult receives 1 for a win or 0 for a loss, reads the kill,
 * shot and hit counts from MessionControl, fills the exp and money labels (zero on a loss) and
 * calls SureClose. SureClose shows the win or loss object and grades the first achievement target.
 * The goal counts as done when TagetList already marks it complete, or when HadFinishMission
 * passes on a win: that gives star1 and a done text in Chinese or English, and anything else gives
 * star0 and an unfinished text. Tags and states are static, and ReadyInGame writes Tags before
 * play.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResultShow : MonoBehaviour {

	public GameObject buttons;
	public GameObject particl;

	public UILabel[] over_show1;
	public UISprite[] over1;
	public UILabel[] over_show2;
	public UISprite[] over2;
	public UILabel[] over_show3;
	public UISprite[] over3;

	public UILabel[] mainText;

	public static int[] Tags = new int[3];
	public static int[] states = new int[3];

private int cunt =30;
	private int jisha,cishu,MINGZHONG,mingzhong,hadscore;
	bool _GetMessage;
	bool canshow;
	public GameObject zhunxin;
	private List<Reward> GetReward = new List<Reward>();
	public GameObject JiangLi;
	public UITexture Equipicon;
	public UILabel EquipName;
	public GameObject[] objs;
	private int ANeed;
	private int AGtype;
	public static bool succeed;
	void Start () {
		zhunxin.SetActive(false);
	}
	
	private void SureClose(){
		JiangLi.SetActive(false);
		if(succeed){
			objs[0].SetActive(true);
		}else{
			objs[1].SetActive(true);
		}
		// Only slot 0 of Tags and states is graded here. states[0] starts from the stored
		// completion and is set to 1 when the goal is met in this run.
		states[0] = TagetList.TList[Tags[0]].isSuccess;
		
		over_show1[0].text = MessionControl.Achieves[0].desc;
		over_show1[2].text = MessionControl.Achieves[0].desc;
		
		// AGtype must be set before HadFinishMission runs, because it reads the field rather than
		// taking it as a parameter.
		ANeed = MessionControl.Achieves[0].achieveCondition;
		
		AGtype = MessionControl.Achieves[0].conditionType;
		if(states[0] >0){
			over1[0].spriteName = "star1";
			over1[0].GetComponent<TweenScale>().Play(true);
			over1[1].spriteName = "star1";
			
			if(Localization.language == "中文"){
				over_show1[1].text = "完成";
				over_show1[3].text = "完成";
				
			}else{
				over_show1[1].text = "Successfully";
				over_show1[3].text = "Successfully";
				
			}
		}else{
			
			// A goal met during this run counts only when the level was won.
			if(HadFinishMission(ANeed) && succeed){
			//任务完成
				over1[0].spriteName = "star1";
				over1[0].GetComponent<TweenScale>().Play(true);
				over1[1].spriteName = "star1";
				if(Localization.language == "中文"){
					over_show1[1].text = "完成";
					over_show1[3].text = "完成";
				}else{
					over_show1[1].text = "Successfully";
					over_show1[3].text = "Successfully";
				}
				states[0] = 1;
			}else{
				
				over1[0].spriteName = "star0";
				over1[1].spriteName = "star0";
				
				if(Localization.language == "中文"){
					over_show1[1].text = "未完成";
					over_show1[3].text = "未完成";
				}else{
					over_show1[1].text = "Unfinished";
					over_show1[3].text = "Unfinished";
				}
			}
		}
	

	}
	
	/// <summary>
	/// AGtype selects the rule that is compared with A_N. Type 1 always passes. Types 2, 6 and 7
	/// pass at or below the limit (use_time, inzembine, fire_cunt), and types 3, 4 and 5 pass at or
	/// above it (headsoot, NPClife, use_life). Type 8 needs killedboss, and any other type fails.
	/// For example, type 2 with A_N 120 passes when use_time is 120 or less.
	/// </summary>
	private bool HadFinishMission(int A_N){
		switch (AGtype){
		case 1:
			return true;
		case 2:
			if(MessionControl.use_time <= A_N){
				return true;
			}else{
				return false;
			}
		case 3:
			if(MessionControl.headsoot >= A_N){
				return true;
			}else{
				return false;
			}
		case 4:
			if(MessionControl.NPClife >= A_N){
				return true;
			}else{
				return false;
			}
		case 5:
			if(MessionControl.use_life >= A_N){
				return true;
			}else{
				return false;
			}
		case 6:
			if(MessionControl.inzembine <= A_N){
				return true;
			}else{
				return false;
			}
		case 7:
			if(MessionControl.fire_cunt <= A_N){
				return true;
			}else{
				return false;
			}
		case 8:
			if(MessionControl.killedboss){
				return true;
			}else{
				return false;
			}
		default: return false;
		}
	}
	
	/// <summary>
	/// num = 1 result of succeed jiaozhun huode 
	//num = 0 没完
	/// </summary>
	/// <param name="num"></param>
	void GetResult(int num){
		
		jisha = MessionControl.kill_num;
		cishu = MessionControl.fire_cunt;
		hadscore = Score.OldScore;
		PlayerControl.ishooting = false;
		if(MessionControl.fire_cunt>0){
		// The hit rate is hits divided by one hundredth of the shots, truncated to a whole
		// percent, so 50 hits from 100 shots gives about 50. The fire_cunt check avoids dividing
		// by zero when no shots were fired.
		MINGZHONG = (int)(MessionControl.hadhert/(MessionControl.fire_cunt*0.01f));
		}else{
		MINGZHONG = 0;
		}
		
	
		// Values other than 0 and 1 only update the counters above.
		if(num ==1){
			succeed = true;
			particl.SetActive(true);
			mainText[1].text = LevelSelect.money.ToString();
			mainText[0].text = LevelSelect.exp.ToString();
			SureClose();
		}else if(num == 0){
			mainText[0].text = "0";
			mainText[1].text = "0";
			succeed = false;
			PopUp.ShowLD = true;
			particl.SetActive(false);
			SureClose();
		}
	}
	
	private void Show(){
		buttons.collider.enabled = true;
	}
}//end class
