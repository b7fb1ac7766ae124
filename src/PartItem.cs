/*
 * Fills one shop row from the PartList.parts entry at a given index, and buys that entry with
 * userVRmb when a buy message arrives.
 */
using UnityEngine;

public class PartItem : MonoBehaviour {
	public UILabel[] labels;
	public UITexture gunpic;
	public UITexture equipPic;
	public UISprite others;
	public int itemId;
	/// <summary>
	/// Index into PartList.parts, saved by GetMes for later use in GoldBuy.
	/// </summary>
	int locaton;
	public GameObject[] buttens;
	// Use this for initialization
	public void GetMes(int pot){
		itemId=PartList.parts[pot].itemId;
		locaton=pot;
		// For type 1, buttens[1] is shown if the gun is already in ConfigOfGunBase.UserGunType,
		// otherwise buttens[0]. Types 2 to 4 show buttens[0] and an icon sprite, and type 5 shows
		// no button.
		switch (PartList.parts[pot].type) {
		case 1:
			if (ConfigOfGunBase.UserGunType.ContainsKey (itemId)) {
					buttens [1].SetActive (true);		
			} else {
					buttens [0].SetActive (true);		
			}
			gunpic.gameObject.SetActive (true);
			break;
		case 2:
			buttens[0].SetActive(true);
			others.spriteName="钞票图标";
			others.gameObject.SetActive(true);
			break;
		case 3:
			buttens[0].SetActive(true);
			others.spriteName="血包图标";
			others.gameObject.SetActive(true);
			break;
		case 4:
			buttens[0].SetActive(true);
			others.spriteName="手雷图标";
			others.gameObject.SetActive(true);
			break;
		case 5:
			break;
		default:
			break;
		}
		labels [0].text = PartList.parts [pot].title;
		labels [1].text = "X" + PartList.parts [pot].total.ToString();
		labels [2].text = PartList.parts [pot].oldPirce.ToString();
		labels [3].text = PartList.parts [pot].price.ToString();
		labels [4].text = PartList.parts [pot].des;
	}
	#region 购买
	/// <summary>
	/// The price is read back from labels[3], so GetMes must have run first. If userVRmb covers it,
	/// type 2 adds total to userMoney, types 3 and 4 add total to their PlayerPrefs counters, and
	/// the price is then deducted. Otherwise a popup is shown and nothing changes.
	/// </summary>
	void GoldBuy(){
		int m=int.Parse( labels[3].text);
		if(UserBo.ub.userVRmb>=m){
		switch (PartList.parts [locaton].type) {
		case 1:
			break;
		case 2:
			UserBo.ub.userMoney+=PartList.parts [locaton].total;
			break;
		case 3:
			PlayerPrefs.SetInt("BloodNum",PlayerPrefs.GetInt("BloodNum")+PartList.parts [locaton].total);
			break;
		case 4:
			PlayerPrefs.SetInt("GrenableNum",PlayerPrefs.GetInt("GrenableNum")+PartList.parts [locaton].total);
			break;
		default:
			break;
		}
		UserBo.ub.userVRmb-=m;
		}else{
			PopupPanel.Ask(null,"null","金砖不够！");
		}
	}
	#endregion
}
