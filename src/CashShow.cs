/*
 * Drives a panel that converts gold into cash. The typed count is clamped by the gold balance and
 * by the remaining exchanges, and the preview labels are derived from it. The new remaining count
 * is copied into the static exchangeGoldTime only after the server reply confirms the exchange.
 */
using UnityEngine;

public class CashShow : MonoBehaviour {
	public UILabel Cgold;
	public UILabel Ccash;
	public UILabel nowCount;
	public UIInput inputNum;
	
	//儲存当前剩余兑换次数
	public static int exchangeGoldTime;
    void OnEnable()
    {
        Cgold.text = Ccash.text = "0";
		inputNum.value="0";
		nowCount.text=exchangeGoldTime.ToString();
    }
	public void ShowMes()
    {
		if(inputNum.value==string.Empty){
			inputNum.value="0";
		}
		// Each unit costs 10 of userVRmb. With a balance of 25 and an input of 3, 30 > 25, so the
		// input drops to 2. The remaining-exchange cap is applied after this.
		if(int.Parse(inputNum.value)*10>UserBo.ub.userVRmb){
			inputNum.value=(UserBo.ub.userVRmb / 10).ToString();
		}
		else if(int.Parse(inputNum.value)<0){
			inputNum.value="0";
		}
		if(int.Parse(inputNum.value)>exchangeGoldTime){
			inputNum.value=exchangeGoldTime.ToString();
		}
        // An input of 2 gives 20 gold and 200 cash.
        Cgold.text = (int.Parse(inputNum.value) * 10).ToString();
        Ccash.text = (int.Parse(Cgold.text) * 10).ToString();
		nowCount.text=(exchangeGoldTime-int.Parse(inputNum.text)).ToString();
    }
	public void AddCC(int lc){
		if(lc==0){
			inputNum.value = (int.Parse(inputNum.value) - 1).ToString();
		}
		else{
			inputNum.value = (int.Parse(inputNum.value) + 1).ToString();
		}
		ShowMes();
	}
	void DuiHuan(){
		if(int.Parse(inputNum.value)>0){
			SocketSend.SendMSG47(UserBo.ub.userId,int.Parse(inputNum.value));
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadDuiHuan"));
		}
	}
	void HadDuiHuan(bool T){
		if(T){
			// This commits the remaining count that ShowMes already computed for display.
			exchangeGoldTime=int.Parse(nowCount.text);
			Cgold.text = Ccash.text = "0";
			inputNum.value="0";
		}
	}
}
