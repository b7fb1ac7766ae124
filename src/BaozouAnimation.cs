/*
 * Plays a one-shot burst animation under slowed time. Enabling sets the shared DuringAnimation
 * flag, drops the time scale to 0.1 and runs the clip at speed 10. Update then steps through
 * states 1, 2 and 5 before restoring time and hiding the object.
 */
using UnityEngine;

/// <summary>
///出生爆出爆炸动画，动画播放结束后自动隐藏 
/// </summary>
public class BaozouAnimation : MonoBehaviour {
	/// <summary>
	///爆出 动画播放
	/// </summary>
	public UITexture baozou;
	private float addx;
	private int num;
	private int dex=1;
	private float uvmove=4;
	public static bool DuringAnimation=false;
	void OnEnable(){
		DuringAnimation = true;
		Time.timeScale = 0.1f;
		baozou.animation["BaoZouIn"].speed = 10;
	}
	void Update () {
		if (dex == 1) {
			if(addx<1){
				addx+=0.15f;
			}else {
				dex++;
				addx=0;
				baozou.animation.Play();
			}

		}  else if (dex == 2) {
			if(!baozou.animation.isPlaying){
				dex=5;
			}
		}else if (dex == 5) {
			// Steps are per frame, not per second: time returns to normal about 27 frames after
			// playback ends, and the object hides about 14 frames later.
			uvmove-=0.15f  ;
			if(uvmove<0){
				Time.timeScale=1;
			}
			if(uvmove<-2){
				uvmove=4;
				dex=1;
				DuringAnimation = false;
				gameObject.SetActive(false);
			}
		}
	}


}
