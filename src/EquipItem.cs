/*
 * One row of the equipment list, showing either an owned item that can be worn or removed, or a
 * shop item with a price. SetItem fills the row from an "id_type" string. BuyEquip either asks to
 * confirm a purchase, with BuySccess as the confirm callback, or toggles which owned item is worn
 * in the open slot.
 */
using UnityEngine;

public class EquipItem : MonoBehaviour {

	public int ID;

	public int eqID;
	private int Type;
	public UILabel name,bname,detail,buttonlabel;
	public UITexture equipIcon;
	public UILabel money;
	public UISprite cash;
	public MainMenu _main;
	private int payType;
	private int payMoney;
	
	void Start () {
	
	}

	/// <summary>
	/// Sends eqID to the ancestor three levels up. SendMessage logs an error when no component
	/// there has a ShowMes method.
	/// </summary>
	private void OnClick(){
		transform.parent.parent.parent.SendMessage("ShowMes",eqID);
	}

	private void SetItem(string str){
		string[] strings=str.Split('_');
		// In owned mode, ID is the player's item id and eqID is then looked up as its config id.
		// In shop mode, both are the config id.
		ID=int.Parse(strings[0]);
		Type=int.Parse(strings[1]);
		
		if(Equipment.InType==0){
			if(Type==0){
				buttonlabel.text="装备";
			}else if(Type==1){
				buttonlabel.text="卸下";
			}
			// If no owned entry matches, eqID keeps its previous value.
			for(int i=0;i<UserEquip.UserEq.Count;i++){
				if(UserEquip.UserEq[i].id==ID){
					eqID=UserEquip.UserEq[i].equipId;
					break;
				}
			}
			cash.gameObject.SetActive(false);
			money.gameObject.SetActive(false);
		}
		else
		{
			eqID=ID;
			buttonlabel.text="购买";
			for(int i=0;i<Mall.StoreEquip.Count;i++){
				if(Mall.StoreEquip[i].itemId==eqID){
					payType=Mall.StoreEquip[i].payType;
					// payType 1 charges userMoney and 2 charges userVRmb. BuyEquip and BuySccess
					// both rely on the payType and payMoney stored here.
					switch(payType)
					{
					case 1:
						cash.spriteName="钞票图标";
						payMoney=Mall.StoreEquip[i].payCash;
						break;
					case 2:
						cash.spriteName="金砖图标";
						payMoney=Mall.StoreEquip[i].payGold;
						break;
					default:
				    		break;
					}
					money.text=payMoney.ToString();
					break;
				}
			}
			
			cash.gameObject.SetActive(true);
			money.gameObject.SetActive(true);
		}

		name.text=EquipmenInfot.PeizhiBiao[eqID].title;
		bname.text=EquipmenInfot.PeizhiBiao[eqID].setId.ToString();
		detail.text=EquipmenInfot.PeizhiBiao[eqID].content;
		equipIcon.mainTexture=Resources.Load("Equip/"+EquipmenInfot.PeizhiBiao[eqID].picId) as Texture2D;

	}

	private void BuySccess(){
		// In shop mode ID equals eqID, so it indexes the config table directly.
		UserEquip.BuyEquip(ID,EquipmenInfot.PeizhiBiao[ID].location);
		GameObject.Find("AudioCash").transform.audio.Play();
		PlayerPrefs.SetString("UserEquip",UserEquip.SaveEquip());
		if(payType==1)
		{
			UserBo.ub.userMoney-=payMoney;
		}
		else
		{
			UserBo.ub.userVRmb-=payMoney;
		}
		PopupPanel.Ask(null,string.Empty,"购买成功！！！");
		GameObject.Find("AudioCash").transform.audio.Play();
	}

	private void ChongCash(){
		_main.CashObj();
	}
	private void ChongGold(){
		_main.GoldObj();
	}

	private void BuyEquip(){
		// Shop mode compares the balance with payMoney. The popup then calls BuySccess when
		// confirmed, or a top-up method when the player is short. Other payType values do nothing.
		if(Equipment.InType!=0){
			if(payType==1)
			{
				if(UserBo.ub.userMoney>=payMoney)
				{
					PopupPanel.Ask(gameObject,"BuySccess","是否购买此装备？");
				}
				else
				{
					PopupPanel.Ask(gameObject,"ChongCash","你的钞票数量不足,是否要去兑换钞票?！");
				}
			}
			else if(payType==2)
			{
				
				if(UserBo.ub.userVRmb>=payMoney)
				{
					PopupPanel.Ask(gameObject,"BuySccess","是否购买此装备？");
				}
				else
				{
				     	PopupPanel.Ask(gameObject,"ChongGold","你的金砖数量不足,是否需要前去购买金砖?");
				}
			}
		}else{
			// Keeps at most one worn item per slot: the clicked item toggles, and every other item
			// at Equipment.openType is set to 0.
			for(int i=0;i<UserEquip.UserEq.Count;i++){
				if(UserEquip.UserEq[i].location==Equipment.openType){
					if(UserEquip.UserEq[i].id==ID){
						if(UserEquip.UserEq[i].euiped==0){
							UserEquip.UserEq[i].euiped=1;
							PopupPanel.Ask(null,string.Empty,"装备成功！！！");
						}else{
							UserEquip.UserEq[i].euiped=0;
							PopupPanel.Ask(null,string.Empty,"卸下成功！");
						}
					}else{
						UserEquip.UserEq[i].euiped=0;
					}
				}
			}

			PlayerPrefs.SetString("UserEquip",UserEquip.SaveEquip());
			
			// Asks the ancestor to rebuild the list, so button labels match the new worn state.
			transform.parent.parent.parent.SendMessage("OnEnable");
		}
	}
}
