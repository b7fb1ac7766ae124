/*
 * Shows one store entry. GetMes parses "location_id", reads the StoreList.Dic record for that id
 * and fills the labels and icon by tab, and on tab 1 also by the record's typeId. FixedUpdate
 * counts down tab 1 offers once per second and removes expired ones, or refreshes the cash count
 * on tab 5. BuyThis checks the gold balance, sends the purchase and passes "HadBuy" to the request
 * coroutine; HadBuy then updates local inventories, and both removal paths send HadGetMes three
 * parents up to rebuild the store.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {
	/// <summary>
	/// Labels 6 and 7 are also used, for the countdown and the old price, and only on tab 1.
	/// </summary>
	public UILabel[] labels;//0种类 1名字 2数量 3说明 4拥有数量 5需要金砖数目
	public UITexture icon;
	int id;
	int location;
	float nowtime;
	public void GetMes(string str){
		// Example: "1_25" gives location 1 and id 25; a string without an underscore makes ss[1]
		// throw.
		string[] ss = str.Split('_');
		location = int.Parse (ss[0]);
		id = int.Parse (ss [1]);
				// Location is the store tab. Tab 1 holds timed offers of mixed types and picks its
				// layout from typeId, while tabs 2 to 5 each hold one item type.
				switch (location) {
				case 1:
						Debug.Log("限时打折 type ："+StoreList.Dic[id].typeId);
						// typeId 2 is gift, 3 gun, 4 skill and 5 cash, per the StoreList field
						// notes; any other value leaves the type label and icon unchanged.
						switch(StoreList.Dic[id].typeId){
						case 2:
							if(Localization.language=="中文"){
								labels [0].text = "【礼包】";
							}
							else{
								labels[0].text = "[Gift]";
							}
							// Gifts and guns hide the owned-count label by turning off its parent
							// object.
							labels [4].parent.gameObject.SetActive (false);
							icon.mainTexture = Resources.Load("Others/gift") as Texture2D;
							break;
						case 3:
							if(Localization.language=="中文"){
								labels [0].text = "【枪械】";
							}
							else{
								labels[0].text = "[Firearms]";
							}
							labels [4].parent.gameObject.SetActive (false);
							// The gun icon name comes from the gun config entry for iteamid, so
							// that id must exist in ConfigOfGunBase.GunBase.
							icon.mainTexture = Resources.Load("gunspic/"+ConfigOfGunBase.GunBase[StoreList.Dic[id].iteamid].picId) as Texture2D;
						icon.SetDimensions(100,50);
							break; 
						case 4:
							if(Localization.language=="中文"){
								labels [0].text = "【技能】";
								labels [4].text = "拥有:" + StoreList.Dic [id].selfCount.ToString ();
							}
							else{
								labels[0].text = "[Skill]";
								labels [4].text = "Had:" + StoreList.Dic [id].selfCount.ToString ();
							}
							icon.mainTexture = Resources.Load("Skills/"+StoreList.Dic[id].iteamid) as Texture2D;
							break;
						case 5:
							if(Localization.language=="中文"){
							labels [0].text = "【钞票】";
							labels [4].text = "拥有:" + UserBo.ub.userMoney;
							}
							else{
								labels[0].text = "[Cash]";
								labels [4].text = "Had:" + UserBo.ub.userMoney;
							}
							icon.mainTexture = Resources.Load("Others/money") as Texture2D;
							break;
						default :break;
						}
						// Only timed offers show the countdown and old price labels.
						labels [6].gameObject.SetActive (true);
						labels [7].gameObject.SetActive (true);
						labels [7].text = StoreList.Dic [id].oldPirce.ToString ();
						break;
				case 2:
					if(Localization.language=="中文"){
						labels[0].text = "【礼包】";
					}
					else{
						labels[0].text = "[Gift]";
					}
						icon.mainTexture = Resources.Load ("Others/gift")  as Texture2D;
						labels [4].parent.gameObject.SetActive (false);
						break;
				case 3:
					if(Localization.language=="中文"){
						labels[0].text = "【枪械】";
					}
					else{
						labels[0].text = "[Firearms]";
					}
						labels [4].parent.gameObject.SetActive (false);
						icon.mainTexture = Resources.Load("gunspic/"+ConfigOfGunBase.GunBase[StoreList.Dic[id].iteamid].picId) as Texture2D;
						icon.SetDimensions(100,50);
						break;
				case 4:
					if(Localization.language=="中文"){
						labels[0].text = "【技能】";
						labels [4].text = "拥有:" + StoreList.Dic [id].selfCount.ToString ();
					}
					else{
						labels[0].text = "[Skill]";
						labels [4].text = "Had:" + StoreList.Dic [id].selfCount.ToString ();
					}
						icon.mainTexture = Resources.Load("Skills/"+StoreList.Dic[id].iteamid) as Texture2D;
						break;
				case 5:
					if(Localization.language=="中文"){
						labels [0].text = "【钞票】";
						labels [4].text = "拥有:" + UserBo.ub.userMoney;
					}
					else{
						labels[0].text = "[Cash]";
						labels [4].text = "Had:" + UserBo.ub.userMoney;
					}
						icon.mainTexture = Resources.Load ("Others/money")  as Texture2D;
					break;
				default :break;
				}
		// Title, count, description and gold price are filled for every tab, so the id must exist
		// in StoreList.Dic or this throws.
		labels [1].text = StoreList.Dic [id].title;
		labels [2].text = "x"+StoreList.Dic [id].count;
		labels [3].text = StoreList.Dic [id].desc;
		labels [5].text = "x"+StoreList.Dic [id].gold;
	}
	public void FixedUpdate(){
		// nowtime holds the next one-second deadline; each time Time.time passes it, the record's
		// time drops by one. Example: a time of 3 reaches 0 after about three seconds.
		if (location == 1) {
						if (Time.time > nowtime) {
								nowtime = Time.time + 1;
				if(StoreList.Dic[id].time>0){
						StoreList.Dic [id].time--;
						labels [6].text = ConventTime.ConTime (StoreList.Dic [id].time).ToString ();
				}
						}
						// The countdown changes the shared record in StoreList.Dic. At 0 the item
						// is shrunk to zero scale, its record is removed and HadGetMes is sent up
						// to rebuild the grid, which also destroys this item.
						if (StoreList.Dic.ContainsKey (id) && StoreList.Dic [id].time <= 0) {
								transform.localScale = Vector3.zero;
								StoreList.Dic.Remove (id);
								transform.parent.parent.parent.SendMessage ("HadGetMes", true);
						}
				}else if(location==5){
			if(Localization.language=="中文"){
				labels [4].text = "拥有:" + UserBo.ub.userMoney;
			}
			else{
				labels [4].text = "Had:" + UserBo.ub.userMoney;
			}
		}
	}
	/// <summary>
	/// Compares the gold-brick balance userVRmb with the price and sends the purchase only when the
	/// balance is enough; the balance itself is not changed here.
	/// </summary>
	void BuyThis(){
		if (UserBo.ub.userVRmb < StoreList.Dic [id].gold) {
						if(Localization.language=="中文"){
							PopupPanel.Ask(null,"","金砖不足。");
						}
						else{
							PopupPanel.Ask(null,"","Need more gold.");
						}
				} else {
						SocketSend.SendMSG_23_gunBuy(id,UserBo.ub.userId);
						StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"HadBuy"));
				}
	}
	/// <summary>
	/// T is the result reported by the request coroutine; false leaves everything unchanged.
	/// </summary>
	void HadBuy(bool  T){
		if (T) {
						if(Localization.language=="中文"){
							Huodong_MsgBar.myText = "购买成功!!!";
						}
						else{
							Huodong_MsgBar.myText = "Buy success!!!";
						}
				// A gun bought on tab 3 is removed from the store and recorded as owned, unless
				// the user already has that gun type.
				if (location == 3) {
						transform.localScale = new Vector3(0,0,0);
						if(!ConfigOfGunBase.UserGunType.ContainsKey(StoreList.Dic [id].iteamid)){
							ConfigOfGunBase.BuyGun(StoreList.Dic [id].iteamid);
						}
						StoreList.Dic.Remove (id);
						transform.parent.parent.parent.SendMessage ("HadGetMes", true);
				} else if (location == 4 || location == 1) {
						// Skills and timed offers add the bought count to selfCount and stay in
						// the store. Example: selfCount 2 plus count 5 gives 7.
						StoreList.Dic [id].selfCount += StoreList.Dic [id].count;
						if (location == 1 && StoreList.Dic [id].typeId == 3 && !ConfigOfGunBase.UserGunType.ContainsKey(StoreList.Dic [id].iteamid)) {
								ConfigOfGunBase.BuyGun(StoreList.Dic [id].iteamid);
						}
						// On tab 4 the skill inventory keyed by skill id gains the count, or a new
						// entry is added with skillSlot 0.
						if (location == 4) {
								if (UserHadSkill.UList.ContainsKey (StoreList.Dic [id].iteamid)) {
										UserHadSkill.UList [StoreList.Dic [id].iteamid].count += StoreList.Dic [id].count;
								} else {
										UserHadSkill uus = new UserHadSkill ();
										uus.skillId = StoreList.Dic [id].iteamid;
										uus.count = StoreList.Dic [id].count;
										uus.skillSlot = 0;
										UserHadSkill.UList.Add (StoreList.Dic [id].iteamid, uus);
										
								}
						}
						if(Localization.language=="中文"){
							labels [4].text = "拥有:" + StoreList.Dic [id].selfCount.ToString ();
						}else{
							labels [4].text = "Had:" + StoreList.Dic [id].selfCount.ToString ();
						}
				}
		}
	}
}
