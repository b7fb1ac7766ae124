/*
 * Fills one gold-purchase row from a '='-separated string. On click, it stores the fifth field as
 * the static string key that ChongZhi and ChongzhiShow use to look up goldPrice.DicGold.
 */
using UnityEngine;

public class GoldContents : MonoBehaviour {
    public UILabel[] goldNum;
    public GameObject[] ZHifu;
    private string[] str2;
    public static string goldID;
    public static string price;
    void CashALL(string str){
        str2=str.Split('=');
        goldNum[0].text=str2[0];
        goldNum[1].text=str2[1];
		// The Chinese language setting shows the third field with 元, and any other setting shows
		// the fourth field with $.
		if(Localization.language=="中文"){
			goldNum[2].text=str2[2]+"元";
		}
		else{
			goldNum[2].text=str2[3]+"$";
		}
		// Amounts other than "60", "120" or "300" get the same marker as "60".
		switch(str2[1]){
		case "60":
			ZHifu[0].SetActive(true);
			ZHifu[1].SetActive(false);
			ZHifu[2].SetActive(false);
			break;
		case "120":
			ZHifu[0].SetActive(false);
			ZHifu[1].SetActive(true);
			ZHifu[2].SetActive(false);
			break;
		case "300":
			ZHifu[0].SetActive(false);
			ZHifu[1].SetActive(false);
			ZHifu[2].SetActive(true);
			break;
		default:
			ZHifu[0].SetActive(true);
			ZHifu[1].SetActive(false);
			ZHifu[2].SetActive(false);
			break;
		}
	}
	
    void Chongzhi_Click()
    {
        goldID = str2[4];    
        transform.parent.parent.parent.SendMessage("Chongzhi");
    }

    
}
