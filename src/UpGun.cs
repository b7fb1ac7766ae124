/*
 * Upgrade panel for one gun's level. ShowMes fills in the current stats and the cost of the next
 * level, with price rows keyed by gun ID + "1" + level. GoldUp and MoneyUp check funds and ask for
 * confirmation through PopupPanel. The confirmation calls BigonSJ, which sends the request and
 * waits for HadUped. On success HadUped updates the local gun data and redraws the panel.
 */
using Boomlagoon.JSON;
using UnityEngine;

public class UpGun : MonoBehaviour {
	public UnityEngine.ParticleSystem UpHuoHua;

	public int ID;
	public UILabel gun_name;
	public UITexture gun_pic;
	public UILabel level;
	public GameObject[] stars;
	public UILabel huoli;
	public UILabel clips;

	public int nowgunlevel;
	public UILabel huoliLv;
	public UILabel huoli_add;
	public UILabel[] huoli_gold;
	public GameObject[] huoli_btn;
	/// <summary>
	/// Payment kind sent with the upgrade request: 1 after GoldUp, 2 after MoneyUp.
	/// </summary>
	private int type_;

	public GameObject chongzhi;

	/// <summary>
	/// Called by message from UpmyGun.Showgun. Fire is shown times 50, so a fire of 4 reads as 200.
	/// </summary>
	void ShowMes(int id) {
		ID = id;
		nowgunlevel = ConfigOfGunBase.UserGunType [ID].gunLevel;

		string gunstar="";
		if (ConfigOfGunBase.UserGunType.ContainsKey(ID)) {
			gunstar = ID + "" + ConfigOfGunBase.UserGunType [ID].starLevel;
			level.text="+"+ConfigOfGunBase.UserGunType [ID].gunLevel;
		}else{
			level.text="+0";
			gunstar =ID+"0";
		}
		gun_pic.mainTexture = Resources.Load ("gunspic/" + GunModleList.GList[gunstar].picId) as Texture2D;
		huoli.text = (ConfigOfGunBase.UserGunType [ID].fire*50).ToString();
		clips.text = ConfigOfGunBase.UserGunType [ID].clips.ToString ();

		//当前枪械等级小于军械库的上限时都可用提升枪的等级
		if (nowgunlevel < 20) {
			//是否可以提升：
			if (nowgunlevel < CreatBuilding.jxkLv*10) {
				// Upgrades go up to level 20, and only below armory level × 10; with jxkLv 1,
				// levels 0–9 can upgrade.
				huoliLv.text = "Lv." + ConfigOfGunBase.UserGunType [ID].gunLevel + " -> Lv."
					+ (ConfigOfGunBase.UserGunType [ID].gunLevel + 1);
				// Key example: gun 101 at level 5 compares rows "10116" and "10115"; the
				// difference is shown times 50.
				huoli_add.text = "+" +
					((ConfigOfGunLevel.GunLevel [ID + "1" + (nowgunlevel + 1)].propertyValue -
						 ConfigOfGunLevel.GunLevel [ID + "1" + nowgunlevel].propertyValue) * 50).ToString ();
				Debug.Log ("lx_huoliadd" + huoli_add.text);
				//控制按钮：
				ShowButton ();
			} else {
				if (Localization.language == "中文") {
					huoliLv.text = "军械库等级过低，无法提升枪械等级";
					huoli_add.text = "等级限制";
				} else {
					huoliLv.text = "The armory level is too low, cannot ascend gun level";
					huoli_add.text = "Level limit";
				}
				huoli_btn [0].SetActive (false);
				huoli_btn [1].SetActive (false);
			}
		} else {
			Debug.Log ("lx_gunlevel" + nowgunlevel);
			if (Localization.language == "中文") {
				huoliLv.text = "最高等级";
				huoli_add.text = "火力不再增加";
			} else {
				huoliLv.text = "The highest level";
				huoli_add.text = "Fire no longer increases";
			}
			huoli_btn [0].SetActive (false);
			huoli_btn [1].SetActive (false);
		}

		if (ConfigOfGunBase.GunBase [ID].gunName!=string.Empty) {
			gun_name.text = ConfigOfGunBase.GunBase [ID].gunName;
		}else if (Localization.language =="中文") {
			gun_name.text="未获取到";
		}else{
			gun_name.text="Did not get to";
		}

		
		for (int i = 0; i < stars.Length; i++) {
			if (i < ConfigOfGunBase.UserGunType[ID].starLevel) {
				stars[i].SetActive(true);
			}else{
				stars[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// payType 2 shows the gold button (index 0) with payGold; payType 1 shows the money button
	/// (index 1) with payMoney. Other values leave both buttons as they were.
	/// </summary>
	void ShowButton (){
		int payType = ConfigOfGunLevel.GunLevel [ID + "1" + (nowgunlevel + 1)].payType;
		Debug.Log ("lx_payTyepe" + payType+"  nowLV "+nowgunlevel+" pay "+ConfigOfGunLevel.GunLevel [ID + "1" + (nowgunlevel + 1)].payMoney);
		switch (payType) {
		case 2:
			huoli_gold[0].text = ConfigOfGunLevel.GunLevel [ID + "1" + (nowgunlevel + 1)].payGold.ToString();
			huoli_btn [0].SetActive (true);
			huoli_btn [1].SetActive (false);
			break;
		case 1:
			huoli_btn [0].SetActive (false);
			huoli_btn [1].SetActive (true);
			huoli_gold [1].text = ConfigOfGunLevel.GunLevel[ID + "1" + (nowgunlevel + 1)].payMoney.ToString();
			break;
		default:
			break;
		}
	}

	private void CloseThis () {
		this.gameObject.SetActive (false);
	}

	void GoldUp(int location){
		// Gold is checked against userVRmb; if there is not enough, the player is asked to go to
		// the recharge panel.
		if (ConfigOfGunLevel.GunLevel[ID+"1"+(nowgunlevel+1)].payGold>UserBo.ub.userVRmb) {
			if(Localization.language=="中文"){
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","金砖不足，是否前往充值");
			}
			else{
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","Not enough GB. Recharge now?");
			}

		} else {
			type_ = 1;
			if(Localization.language=="中文"){
				PopupPanel.Ask(this.gameObject,"BigonSJ", "是否要花费金砖升级此枪？");
			}
			else{
				PopupPanel.Ask(this.gameObject,"BigonSJ","Use Cash to upgrade this gun?");
			}
		}
	}

	void MoneyUp(int location){
		if (ConfigOfGunLevel.GunLevel [ID + "1" + (nowgunlevel + 1)].payMoney > UserBo.ub.userMoney) {
			if(Localization.language=="中文"){
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","钞票不足，请前往兑换钞票");
			}
			else{
				PopupPanel.Ask(chongzhi,"Jinruchongzhi","Need more cash,Recharge now?");
			}

		}else if(ConfigOfGunBase.UserGunType[ID].gunLevel>=CreatBuilding.buildLv*10) {
			//要想继续升级枪械请先提升军械库的等级。
			if(Localization.language=="中文"){
				PopupPanel.Ask(null,"","要想继续升级枪械请先提升军械库的等级。");
			}
			else{
				PopupPanel.Ask(null,"","Please upgrade the Camp first, before upgrading this factory.");
			}
			
		}else {
			type_ = 2;
			if(Localization.language=="中文"){
				PopupPanel.Ask(this.gameObject,"BigonSJ", "是否要花费钞票升级此枪？");
			}
			else{
				PopupPanel.Ask(this.gameObject,"BigonSJ","Confirm to use Cash to upgrade this gun?");
			}
		}
	}

	/// <summary>
	/// Named as the confirm callback in the Ask calls; type_ tells the server which payment was
	/// chosen.
	/// </summary>
	void BigonSJ (){
		SocketSend.SendMSG_31_gunLevelup(UserBo.ub.userId, ID,type_);
		StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject,"HadUped"));
	}

	void HadUped(bool T){
		if(T){
			this.audio.Play();
			this.UpHuoHua.Play();//设置火花特效
			this.level.animation.Play();//设置星级提升动画
			this.huoli_add.animation.Play();
			this.huoliLv.animation.Play();

			// Undoes the ×50 display: "+50" parses as 50, so fire rises by 1. This must run before
			// ShowMes overwrites huoli_add.
			ConfigOfGunBase.UserGunType[ID].fire += int.Parse(huoli_add.text)/50;
			ConfigOfGunBase.UserGunType[ID].gunLevel ++;
			//然后更显示数据：
			transform.parent.parent.GetComponent<UpmyGun>().gunmes.level.text = "+"+ConfigOfGunBase.UserGunType[ID].gunLevel;
			ShowMes(ID);
		}
	}
}
