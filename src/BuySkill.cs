/*
 * Purchase dialog for skill skill_ID, paid from userVRmb. Opening it pauses the game with
 * timeScale 0, loads the icon from "Skills/<id>" and reads the name and unit price from
 * SkillList.SkillsDic. L_RAdd and Changed clamp the quantity and refresh the "(cost/balance)"
 * label. Buy sends the order through SocketSend and has ShuJuQingQiu call HadBuy with the result,
 * and a success adds the bought count to the matching Skills counters.
 */
using UnityEngine;
using LitJson;

public class BuySkill : MonoBehaviour {
	public Skills sk;
	public UILabel _name;
	public UIInput _input;
	public UITexture _icon;
	public UILabel _gold;

	public GameObject chongzhi;
	
	public int skill_ID=2;
	
	private int needGold=1;


	void OnEnable(){
		Time.timeScale=0;
		_icon.mainTexture=Resources.Load("Skills/"+skill_ID) as Texture2D;
		_name.text=SkillList.SkillsDic[skill_ID].name;
		needGold=SkillList.SkillsDic[skill_ID].price;
		_input.value=1+"";
		_gold.text="("+int.Parse(_input.value)*needGold+"/"+UserBo.ub.userVRmb+")";
	}

	/// <summary>
	/// loc 0 decreases the quantity. Any other value increases it only while the current cost is
	/// below the balance. The result is then clamped to what the balance affords, using floor
	/// division. With price 30 and balance 100, N=3 costs 90 and steps to 4, which costs 120 and is
	/// clamped back to 100/30=3.
	/// </summary>
	void L_RAdd(int loc){
		int N=int.Parse(_input.value);
		if(loc==0){
			if(N>1){
				N--;
			}
		}else{
			if(N*needGold<UserBo.ub.userVRmb){
				N++;
			}
		}
		if(N*needGold>UserBo.ub.userVRmb){
			N=UserBo.ub.userVRmb/needGold;
		}
		// The floor of 1 holds even when one unit is unaffordable; Buy then shows the recharge
		// prompt instead of sending the order.
		if(N<1)
		{
			N=1;
		}
		_input.value=N+"";
		
		_gold.text="("+N*needGold+"/"+UserBo.ub.userVRmb+")";
	}

	public void Changed(){
		int N=int.Parse(_input.value);
		if(N*needGold>UserBo.ub.userVRmb){
			N=UserBo.ub.userVRmb/needGold;
		}
		if(N<1)
		{
			N=1;
		}
		_input.value=N+"";
		_gold.text="("+N*needGold+"/"+UserBo.ub.userVRmb+")";
	}

	void Buy(){
		if(int.Parse(_input.value)*needGold>UserBo.ub.userVRmb){
			if(Localization.language=="中文"){
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","金砖不足以购买更多的技能,是否前往充值？");
			}else{
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","Need more gold,Recharge now?");
			}
			Time.timeScale=1;
			gameObject.SetActive(false);
		}else{
		SocketSend.SendMSG_62(UserBo.ub.userId,skill_ID,int.Parse(_input.value));
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"HadBuy"));
		}

	}

	void HadBuy(bool T){
		if(T){
			// The bought amount is added at sk.now_location, and both count labels for that slot
			// are refreshed.
			sk.MySkillNum[sk.now_location]+=int.Parse(_input.value);
			sk.skill_num[sk.now_location].text=sk.MySkillNum[sk.now_location].ToString();
			sk.skill_num2[sk.now_location].text=sk.MySkillNum[sk.now_location].ToString();
			
			if(Localization.language=="中文"){
				PopupPanel.Ask(null,string.Empty,"购买成功!");
			}else{
				PopupPanel.Ask(null,string.Empty,"Buy Success!");
			}
			Time.timeScale=1;
			gameObject.SetActive(false);
		}
	}
	void Cancel(){
		gameObject.SetActive(false);
		Time.timeScale=1;

	}
}
