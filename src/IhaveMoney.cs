/*
 * Shows the user's coins and diamonds while any page in objs is active, checked each FixedUpdate.
 * A change since the last step plays an up or down animation on the icon and shows the difference
 * on a label. When obj is inactive and a page becomes active, baselines are synced before obj is
 * shown, so no change is reported for the whole amount.
 */
using UnityEngine;

public class IhaveMoney : MonoBehaviour {

	
	public UILabel Money;				//金币数量
	public UILabel Gold;				//钻石数量
	public GameObject obj;//本物体
	public GameObject[] objs;//可显示金币的页面
	public UILabel gold_up;
	public UILabel gold_dn;
	public UILabel money_up;
	public UILabel money_dn;
	public GameObject GoldObj;//钻石ICON
	public GameObject MoneyObj;//金币ICON
	// Use this for initialization
	void Start () {
	
	}

	private int OldMoney;
	private int OldGold;
	// Update is called once per frame
	private int ii;
	void FixedUpdate () {
		
		if(obj.activeInHierarchy){
			ii=0;
			for(int i = 0; i < objs.Length;i++){
				if(!objs[i].activeInHierarchy){
					
					ii++;
				}
				
				
				// Reaches objs.Length only on the last pass when every page is inactive; with an
				// empty objs obj is not hidden here.
				if(ii>=objs.Length){
					obj.SetActive(false);
					break;	
				}
			}
			
			Money.text = UserBo.ub.userMoney.ToString();		//获得人物金币
			Gold.text = UserBo.ub.userVRmb.ToString();			//获得人物钻石

			if(UserBo.ub.userMoney!=OldMoney){
				if(UserBo.ub.userMoney>OldMoney){
					MoneyObj.animation.Play("gold_ani");
					// Example: 500 to 650 shows 150, while a drop to 350 sends -150 to money_dn.
					money_up.text=(UserBo.ub.userMoney-OldMoney).ToString();
					// Switching the label off and on restarts it, so a new change plays even while
					// it is still showing.
					money_up.gameObject.SetActive(false);
					money_up.gameObject.SetActive(true);
				}else{
					MoneyObj.animation.Play("gold_ani2");
					money_dn.text=(UserBo.ub.userMoney-OldMoney).ToString();
					money_dn.gameObject.SetActive(false);
					money_dn.gameObject.SetActive(true);
				}

			}

			if(UserBo.ub.userVRmb!=OldGold){
				if(UserBo.ub.userVRmb>OldGold){
					GoldObj.animation.Play("gold_ani");
					gold_up.text=(UserBo.ub.userVRmb-OldGold).ToString();
					gold_up.gameObject.SetActive(false);
					gold_up.gameObject.SetActive(true);
				}else{
					GoldObj.animation.Play("gold_ani2");
					gold_dn.text=(UserBo.ub.userVRmb-OldGold).ToString();
					gold_dn.gameObject.SetActive(false);
					gold_dn.gameObject.SetActive(true);
				}

			}

			// Stored after the comparison so each change is reported once.
			OldMoney = UserBo.ub.userMoney;
			OldGold = UserBo.ub.userVRmb;
		}else{
			for(int i = 0; i < objs.Length;i++){
				if(objs[i].activeInHierarchy){
					Money.text = UserBo.ub.userMoney.ToString();		//获得人物金币
					Gold.text = UserBo.ub.userVRmb.ToString();			//获得人物钻石
					OldMoney = UserBo.ub.userMoney;
					OldGold = UserBo.ub.userVRmb;					
					obj.SetActive(true);
					gold_dn.gameObject.SetActive(false);
					gold_up.gameObject.SetActive(false);
					money_up.gameObject.SetActive(false);
					money_dn.gameObject.SetActive(false);
					break;	
				}
			}
		}
	}
}
