/*
 * Static ShowNow stores a sprite name and raises a flag; the next Update of an instance sets that
 * sprite, plays both tweens and the audio, then clears the flag.
 */
using UnityEngine;

public class ShootGeft : MonoBehaviour {
	public TweenAlpha alpha;
	public TweenPosition point;
	static Vector2 nowpoint;
	static bool isshow = false;
	static string spname;
	public static void ShowNow(string sname){
		isshow = true;
		spname = sname;
	}

	// Update is called once per frame
	void Update () {
			if (isshow) {
						point.GetComponent<UISprite> ().spriteName = spname;
			alpha.Play(true);
			point.Play(true);
			audio.Play();
						isshow = false;
				} 
	
	}
}
