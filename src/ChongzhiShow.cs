/*
 * Each time it is enabled, shows the price and gold amount of the entry selected by
 * GoldContents.goldID, and forwards the two payment choices to ALL by method name.
 */
using UnityEngine;

public class ChongzhiShow : MonoBehaviour {
	public UILabel LabelNum;
	public UILabel LabelNum2;
	public GameObject ALL;
	public GameObject MyGame;
	
	
	void OnEnable(){
		LabelNum.text="短信支付"+goldPrice.DicGold[GoldContents.goldID].priceCNY+"元购买"+goldPrice.DicGold[GoldContents.goldID].gold+"块金砖";
		LabelNum2.text="您将确定选择使用[购买"+goldPrice.DicGold[GoldContents.goldID].gold+"块金砖包]业务 共需花费"+goldPrice.DicGold[GoldContents.goldID].priceCNY+"元";		
	}
	void Mobile(){
		ALL.SendMessage("Mobile");
	}
	void ZhifuBao(){
		ALL.SendMessage("ZhifuBao");
	}
	void Close(){
		MyGame.SetActive(false);
	}
}
