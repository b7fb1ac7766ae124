/*
 * Runs a timing ring. While active, the ring turns Rspeed degrees on each fixed step. A click
 * stops it and sends GetActive to GetTager, with true when the angle is within 30 degrees of zero.
 * GetTagerMes resets and shows the ring, and HideShow hides it and disables its collider one
 * second after the click.
 */
using UnityEngine;
using System.Collections;

public class QuanJiShi : MonoBehaviour {

	public Transform GetTager;//把七彩石传进来的金钱组件的自身transform；
	public GameObject show;
	public Transform quan;
	private float num = 0;//记录已经走的角度
	public float Rspeed=6;//控制旋转快慢
	private bool act = true;
	private bool canClick = true;
	// Use this for initialization
	void Start () {
	}
	
	void GetTagerMes(Transform obj){
		GetTager= obj;
		show.SetActive(true);
		num=0;
		transform.collider.enabled =true;
		act = true;
		canClick = true;
	}
	void FixedUpdate () {
		//控制旋转的角度
		if(act){
			num +=Rspeed;
			if(num>=360){num=0;}
			quan.localEulerAngles = new Vector3(0,0,-num);
	}
	}//end

	void OnClick(){
		if(canClick){
		act = false;
		// num moves in steps of Rspeed, so with the default 6 it takes the values 0, 6 … 354. The
		// hit window is then 336–354 and 0–24, while 30 and 330 both count as misses.
		if(num >330 || num < 30){
			GetTager.SendMessage("GetActive",true);
			Debug.Log("Bingo");
		}else{
			GetTager.SendMessage("GetActive",false);
			Debug.Log("fuck");
		}
			canClick = false;
		StartCoroutine("HideShow");
		}
	}
	
	IEnumerator HideShow(){
		yield return new WaitForSeconds(1f);
		HideActive();
		
	}
	
	void HideActive(){
		act = false;
		show.SetActive(false);
		num=0;
		transform.collider.enabled =false;
	}
}
