/*
 * Reacts to a change in a count by playing the current count's animation and showing the amount on
 * either the gain label or the loss label.
 */
using UnityEngine;

public class MokuaiItem : MonoBehaviour {
	public UILabel Num_add;
	public UILabel Num_took;
	public UILabel NowNum;

	// Use this for initialization
	void Start () {
	
	}
	public void GetMes(int addNum){
		NowNum.animation.Play ();
		if(addNum>0){
			Num_add.text ="+"+ addNum.ToString ();
			// Turning the label off and on again restarts whatever it plays on enable; an amount
			// of zero goes to the loss label.
			Num_add.gameObject.SetActive (false);
			Num_add.gameObject.SetActive (true);
		}else{
			Num_took.text=addNum.ToString();
			Num_took.gameObject.SetActive (false);
			Num_took.gameObject.SetActive (true);
		}
	}
}
