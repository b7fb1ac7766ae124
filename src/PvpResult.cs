/*
 * GetResult stores the rank and fills the labels with time, kills and the static paiming.
 * ShowMes(false) reruns GetResult with the stored rank.
 */
using UnityEngine;

public class PvpResult : MonoBehaviour {
	public UILabel[] mess;
	public static int paiming;
	public static int key;
	short ming;
	void GetResult(short mingc){
		ming=mingc;
		ShowMes(true);
	}
	void ShowMes(bool T){
		if(T){
			mess[0].text=MessionControl.use_time_show;
			mess[1].text=MessionControl.kill_num.ToString();
			mess[2].text=paiming.ToString();
		}else{
			GetResult(ming);
		}

	}
}
