/*
 * Shows remaining ammo, one sprite per round. GetAction plays the shot animation and hides the
 * sprite at the given index. ReActive shows the first num sprites and hides the rest. In super
 * mode the flash animation repeats for as long as nothing else is playing.
 */
using UnityEngine;

public class BulletShow : MonoBehaviour {
	public UISprite[] sps;
	public Transform gr;
	public bool ifSuper;
	// Use this for initialization
	void Start () {
		if(!ifSuper){
			for(int i=0;i<sps.Length;i++){
				// Each later sprite is slightly lighter grey, so index 10 gets 0.82 on every
				// channel.
				sps[i].color=new Color(0.7f+i*0.012f,0.7f+i*0.012f,0.7f+i*0.012f,1);
			}
		}

	}

	public void GetAction(int num){
		gr.animation.Play("bullete");
		// An index past the last sprite still plays the animation but hides nothing.
		if(num>=sps.Length){
			return;
		}
		sps[num].gameObject.SetActive(false);
	}

	public void ReActive(int num){
		for(int i=0;i<sps.Length;i++){
			if(i<num)
				sps[i].gameObject.SetActive(true);
			else
				sps[i].gameObject.SetActive(false);
		}
	}

	void Update(){
		if(ifSuper&&!gr.animation.isPlaying){
			gr.animation.Play("bullet_flash");
		}
	}
}
