/*
 * Works out the screen size and its ratio to the rects design resolution in Awake, and stores both
 * in statics that other code reads.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/UI/屏幕适配比率 ScreenWide")]
public class ScreenWide : MonoBehaviour {
	
	public Vector2 rects = new Vector2(960,640);
	public static Vector2 Screen_wh ; 
	public static Vector2 dis_wh;
	void Awake () {
		Screen_wh = new Vector2(Screen.width, Screen.height);
		// The division is done in float. A 1920x1280 screen against 960x640 gives (2, 2).
		dis_wh = new Vector2(Screen.width/rects.x, Screen.height/rects.y);
		Debug.Log("适配比：" + dis_wh);
	}
}
