/*
 * Fills one cash-shop row from a '='-separated string and, on click, publishes that row's id in a
 * static field before asking an ancestor three levels up to run Chongzhi.
 */
using UnityEngine;

public class CashContents : MonoBehaviour {
	public UILabel[] goldNum;
	public GameObject[] cash;
	private string[] str2;
	public static int goldID;
	void CashALL(string str){
		str2=str.Split('=');
		goldNum[0].text=str2[0];
		goldNum[1].text=str2[1];
		goldNum[2].text=str2[2];
		// The second field picks which of cash[0..2] is shown, and cash[3] is hidden in every
		// case. For example, "a=5000=b=7" shows cash[1], and unknown amounts get the "1000" look.
		switch(str2[1]){
		case "1000":
			cash[0].SetActive(true);
			cash[1].SetActive(false);
			cash[2].SetActive(false);
			cash[3].SetActive(false);
			break;
		case "5000":
			cash[0].SetActive(false);
			cash[1].SetActive(true);
			cash[2].SetActive(false);
			cash[3].SetActive(false);
			break;
		case "10000":
			cash[0].SetActive(false);
			cash[1].SetActive(false);
			cash[2].SetActive(true);
			cash[3].SetActive(false);
			break;
		default:
			cash[0].SetActive(true);
			cash[1].SetActive(false);
			cash[2].SetActive(false);
			cash[3].SetActive(false);
			break;
		}
	}
	
	void Chongzhi_Click(){
		// The fourth field, 7 in the example above, is read here, so CashALL must have run before
		// any click.
		goldID=int.Parse(str2[3]);
		transform.parent.parent.parent.SendMessage("Chongzhi");
	}
	
}
