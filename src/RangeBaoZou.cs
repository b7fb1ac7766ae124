/*
 * Handles the special skill's trigger. While ifAimed is 0 or less and BaozouAnimation is not
 * playing, enemy contacts move one of two crosshair sprites, in turn, to the enemy on screen.
 * After the 0.1 second cooldown ends, a further 0.5 seconds puts both crosshairs back where they
 * started.
 */
using UnityEngine;

public class RangeBaoZou : MonoBehaviour {
	
	public static float ifAimed = 0;	//不能瞄准时间
	
	public UISprite ZhunXin1;
	public UISprite ZhunXin2;

	int TryFindHead = 0;
	int Count = 0;
	Vector3 ColliderPos;
	Vector3 OriPos1;
	Vector3 OriPos2;
	float Chache;
	
	void Start () {
		OriPos1 = ZhunXin1.transform.localPosition;
		OriPos2 = ZhunXin2.transform.localPosition;
	}
	
	void Update () {
		if(ifAimed > 0){
			// Counts down in seconds; Chache stays 0 while cooling, so the 0.5 second reset delay
			// starts only after the cooldown.
			ifAimed -= 1 * Time.deltaTime;
			Chache = 0;
		}
	
		if(ifAimed <= 0){
			Chache += Time.deltaTime;	//恢复准心的原始位置
			if(Chache > 0.5f){
				ZhunXin1.transform.localPosition = OriPos1;
				ZhunXin2.transform.localPosition = OriPos2;
			}
		}
	}
	
	void OpenFire(Collider Trigger){
		if (Trigger.tag == "Enemy" && ifAimed <= 0 && !BaozouAnimation.DuringAnimation) {	//没有瞄准冷却、没有TOUCH动画的状态下放技能
			if(Trigger.gameObject.name != "Collider_head"){		//如果瞄准没命中头部则重新寻找头部
				// Five non-head contacts are skipped; the sixth, or any head contact, moves a
				// crosshair.
				if(TryFindHead < 5){
					TryFindHead ++;
				}else{
					TryFindHead = 0;
					ifAimed = 0.1f;
					// Subtracts the screen centre to get an offset from the middle. Example: on
					// 1280x720, an enemy at pixel (800, 500) gives (160, 140).
					ColliderPos = Camera.main.WorldToScreenPoint(Trigger.transform.position)-new Vector3(Screen.width*0.5f,Screen.height*0.5f,0);
					// Count alternates, so successive hits move crosshair 1, then 2, then 1.
					if(Count == 0){
						ZhunXin1.transform.localPosition = ColliderPos;
						Count = 1;
					}else{
						ZhunXin2.transform.localPosition = ColliderPos;
						Count = 0;
					}
				}
			}else{
				TryFindHead = 0;
				ifAimed = 0.1f;
				ColliderPos = Camera.main.WorldToScreenPoint(Trigger.transform.position)-new Vector3(Screen.width*0.5f,Screen.height*0.5f,0);
				if(Count == 0){
						ZhunXin1.transform.localPosition = ColliderPos;
						Count = 1;
					}else{
						ZhunXin2.transform.localPosition = ColliderPos;
						Count = 0;
				}
			}
		}
	}
		
	void OnTriggerEnter(Collider Trigger){
		OpenFire (Trigger);
	}
	void OnTriggerStay(Collider Trigger){
		OpenFire (Trigger);
	}
}
