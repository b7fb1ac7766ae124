/*
 * When enabled, builds one cash item for each entry in goldPrice.goldlPriceist whose system equals
 * 1, lays the items in a row under Cash and fills each with that entry's fields. OnDisable
 * destroys them so the next enable rebuilds the row. Chongzhi sends ChongGold to ALL.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldShow : MonoBehaviour {

	public GameObject ALL;
	public GameObject CashObj_;
	public UIPanel CashPanel;
	List<GameObject> CashObj=new List<GameObject>();
	public Transform Cash;

	void OnEnable() {
		Debug.Log("充值链表："+goldPrice.goldlPriceist.Count);
		int i = 0;
		int j=0;
		for (; i < goldPrice.goldlPriceist.Count; i++) {

			if(goldPrice.goldlPriceist[i].system==1){
				GameObject g=Instantiate(CashObj_)as GameObject;
				CashObj.Add(g);
				g.transform.parent=Cash;
				g.transform.localScale=new Vector3(Screen.width/(float)960,Screen.height/(float)640,1);
				// j counts only placed items, so skipped entries leave no gaps; for example, at
				// 1920 wide the second item sits at (134+256)*2 = 780.
				g.transform.localPosition=new Vector3((134+j*256)*(Screen.width/(float)960),0,0);
				g.SendMessage("CashALL",goldPrice.goldlPriceist[i].title+"="+goldPrice.goldlPriceist[i].gold+"="+goldPrice.goldlPriceist[i].priceCNY+"="+goldPrice.goldlPriceist[i].priceUS+"="+goldPrice.goldlPriceist[i].id);
				j++;
			}
		}
	}

	void OnDisable() {
		for (int i = 0; i < CashObj.Count; i++) {
			Destroy(CashObj[i]);
		}
		CashObj.Clear ();
	}

	void Chongzhi(){
		ALL.SendMessage("ChongGold");
	}
}
