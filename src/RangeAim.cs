/*
 * Handles the aim range's trigger. On contact with an enemy it prefers the head collider, fires at
 * once on a head hit and fires at other colliders only after repeated contacts. Each shot sets the
 * shared ifAimed to 0.5.
 */
using UnityEngine;

public class RangeAim : MonoBehaviour {

	public PlayerControl PlayerScript;
	
	public static float ifAimed = 0;	//不能瞄准时间
	int TryFindHead = 0;

	void Start () {
	
	}
	
	void Update () {
		if(ifAimed > 0){
			// Drops by 0.05 per frame, not per second, so 0.5 lasts 10 frames.
			ifAimed -= 0.05f;
		}
	}
	
	void OnTriggerEnter(Collider Trigger){
		if (Trigger.tag == "Enemy" ) {
			Training.DidFired = true;
			
			if(Trigger.gameObject.name != "Collider_head"){		//如果瞄准没命中头部则重新寻找头部
				// On entry, five non-head contacts are skipped and the sixth fires.
				if(TryFindHead < 5){
					TryFindHead ++;
				}else{
					TryFindHead = 0;
					ifAimed = 0.5f;
					PlayerScript.CanShot(Trigger.gameObject);
				}
			}else{
				TryFindHead = 0;
				ifAimed = 0.5f;
				PlayerScript.CanShot(Trigger.gameObject);
			}
		}
	}
	void OnTriggerStay(Collider Trigger){
		if (Trigger.tag == "Enemy" ) {
			Training.DidFired = true;
			// While staying inside, three contacts are skipped and the fourth fires. With
			// FireRange below 1, any enemy collider fires at once.
			if (Trigger.gameObject.name != "Collider_head"  && PlayerControl.FireRange >= 1) {
				if (TryFindHead < 3) {
					TryFindHead++;
				}else{
					TryFindHead = 0;
					ifAimed = 0.5f;
					PlayerScript.CanShot (Trigger.gameObject);
				}
			}else{
				TryFindHead = 0;
				ifAimed = 0.5f;
				PlayerScript.CanShot(Trigger.gameObject);
			}
		}
	}
}
