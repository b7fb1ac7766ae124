/*
 * Redeems a gift code. GetMass rejects an empty or untouched input, hides the input panel and
 * shows the loading indicator, then GetingNow sends the user id and code and waits on a coroutine
 * that calls HadGet. HadGet either restores the input panel with an error or shows the gift view
 * and runs GetGift. GetGift applies each entry of the static LB list to the player's data and
 * clones the Item template once per entry. ShowThis and CloseThis toggle the panel and
 * CameraRect.UserDrag, and CloseThis destroys the clones.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuiHuanMa : MonoBehaviour {

	public GameObject duihuanma;
	public UILabel maLabel;
	int type;//类型
	int itemId;//物品id
	int count;//数量类型
	public string URL = string.Empty;
	public string Key = "YOUR_KEY_HERE";
	public string message_ = string.Empty;//服务器返回的不同指令信息
	public GameObject[] objs;//礼品领取，主界面链接
	public UIPanel panel;//礼品界面
	public Transform Item;//礼品内容
	public UITexture gun;//枪械贴图
	public UITexture equip;//配件和技能贴图 
	public UISprite money;//金钱钻石贴图
	public UILabel[] name_cunt;//名字数量领取3个
	public static string mes;//兑换失败的说明
	public GameObject loding;
	public static List<CDKList> LB = new List<CDKList>();//记录列表

	void Start(){
	}
	//提交兑换码
	void GetMass(){
		// The second comparison catches the label still showing its default prompt text.
		if(maLabel.text == string.Empty || maLabel.text == "在此输入CD-key"){
			PopupPanel.Ask(null, string.Empty, "兑换码不能为空。");
			return;
		}
		objs[0].SetActive(false);
		loding.SetActive(true);
		GetingNow();
	}
	//发送兑换码
	void GetingNow(){
		SocketSend.SendMSG80(UserBo.ub.userId,maLabel.text);
		// The coroutine reports back by calling HadGet on this object; a false result brings the
		// input panel back.
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"HadGet"));
	}
	//接收兑换回来数据
	void HadGet(bool T){
		// T reports whether a reply arrived; SocketReceive.issucceed then says whether the code
		// was accepted, and on a refusal the static mes text is shown.
		if(T){
			if(SocketReceive.issucceed)
			{
				objs[0].SetActive(false);
				objs[1].SetActive(true);
				objs[2].SetActive(true);
				loding.SetActive(false);
				objs[2].audio.Play ();
				GetGift();
			}
			else
			{
				objs[0].SetActive(true);
				loding.SetActive(false);
				PopupPanel.Ask(null, string.Empty, mes);
			}
		}
		else
		{
			objs[0].SetActive(true);
			loding.SetActive(false);
			PopupPanel.Ask(null, string.Empty, "兑换失败，请重试。");
		}
	}
	#region 得到礼品
	//得到礼品
	void GetGift(){
		// Each entry overwrites the type, itemId and count fields and the shared labels and icons
		// left by the entry before it.
		for(int i =0; i<LB.Count;i++){
			type = LB[i].type;
			itemId = LB[i].itemId;
			count = LB[i].value;
			
			// A type matching none of the cases below changes no player data, but it still sets
			// this count label and still gets a clone.
			name_cunt[1].text = "x" + count;
            Debug.Log("礼品ID    " + itemId);
			switch(type){
			case (int)TeShuXiaoGuo.SpecialItemTpye.SkillTpye://技能
                name_cunt[0].text = SkillList.SkillsDic[itemId].name;
				money.gameObject.SetActive(false);
				gun.gameObject.SetActive(false);
				equip.gameObject.SetActive(true);
				equip.mainTexture = Resources.Load("Skills/" + itemId) as Texture2D;
                // A skill the player does not own yet goes into UList with slot 0.
                if (UserHadSkill.UList.ContainsKey(itemId))
                {
                    // An owned skill stacks: a count of 2 plus a redeemed value of 3 becomes 5.
                    UserHadSkill.UList[itemId].count += count;
                }
                else
                {
                    UserHadSkill us = new UserHadSkill();
                    us.skillId = itemId;
                    us.count = count;
                    us.skillSlot = 0;
                    UserHadSkill.UList.Add(itemId, us);
                }
                break;
			case (int)TeShuXiaoGuo.SpecialItemTpye.ITEM_MONEYTYPE_COIN://钞票
				money.spriteName = "钞票图标";
				name_cunt[0].text = "钞票";
				money.gameObject.SetActive(true);
				gun.gameObject.SetActive(false);
				equip.gameObject.SetActive(false);
				// Coin value adds straight to userMoney, so 500 added to 1000 gives 1500; the gold
				// case below adds to userVRmb instead.
				UserBo.ub.userMoney +=count;
				break;
			case (int)TeShuXiaoGuo.SpecialItemTpye.ITEM_MONEYTYPE_GOLD://金砖
				money.spriteName = "金砖图标";
				name_cunt[0].text = "金砖";
				money.gameObject.SetActive(true);
				gun.gameObject.SetActive(false);
				equip.gameObject.SetActive(false);
				UserBo.ub.userVRmb += count;
				break;
			case (int)TeShuXiaoGuo.SpecialItemTpye.GunType://枪械
				gun.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[itemId].picId) as Texture2D;
				name_cunt[0].text = ConfigOfGunBase.GunBase[itemId].gunName;
				gun.gameObject.SetActive(true);
				money.gameObject.SetActive(false);
				equip.gameObject.SetActive(false);
				ConfigOfGunBase.BuyGun(itemId);
				break;
			case (int)TeShuXiaoGuo.SpecialItemTpye.PartType://配件
				equip.mainTexture = Resources.Load("Module/" + itemId) as Texture2D;
				name_cunt[0].text = GunpartList.PList[itemId].name;
				equip.gameObject.SetActive(true);
				gun.gameObject.SetActive(false);
				money.gameObject.SetActive(false);
				UserGunParts.UpDatePart(itemId, count, 0);
				break;
			}
			// The clone goes under the template's parent at local origin with unit scale, and is
			// kept in itemObjs so CloseThis can remove it.
			Transform item = Instantiate(Item) as Transform;
			item.parent = Item.parent;
			item.localScale = new Vector3(1,1,1);
			item.localPosition = new Vector3(0,0,0);
            itemObjs.Add(item.gameObject);
		}
	}
    List<GameObject> itemObjs = new List<GameObject>();
	#endregion
	#region 显示和隐藏兑换界面
	//显示兑换界面
	void ShowThis(){
		CameraRect.UserDrag = false;
		duihuanma.SetActive(true);
		objs[0].SetActive(true);
		objs[2].SetActive(false);
	}

	//关闭兑换界面
	void CloseThis(){
		// Turns camera dragging back on after ShowThis turned it off while the panel was open.
		CameraRect.UserDrag = true;
		duihuanma.SetActive(false);
		objs[1].SetActive(false);
		objs[2].SetActive(false);
		for (int i = 0; i < itemObjs.Count; i++)
		{
			Destroy(itemObjs[i]);
		}
		itemObjs.Clear();
	}
	#endregion
}
