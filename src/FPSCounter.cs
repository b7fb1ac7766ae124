/*
 * Shows an averaged frame rate in the lower-right corner of the screen. Update adds each frame's
 * rate to a running sum and, once updateDelay seconds have run out, stores the average as text;
 * OnGUI draws that text. The static isEnabled switch turns off both the counting and the drawing
 * for every instance.
 */
using UnityEngine;

[AddComponentMenu("IxmeVan/UI/帧率FPS  FPSCounter")]
public class FPSCounter : MonoBehaviour
{
	public static bool isEnabled = true; //开关

	private string fps = string.Empty;
	private float accum = 0f;
	private int frames = 0;
	private float timeleft;
	private GUIStyle fpsStyle = new GUIStyle();
	public float updateDelay = 0.5f;

	void Awake(){
		fpsStyle.alignment = TextAnchor.LowerRight;
		fpsStyle.normal.textColor = Color.white;
		timeleft = updateDelay;
	}
	
	
	void Update()
	{
		if(!isEnabled)return;
		timeleft -= Time.deltaTime;
		// Each frame adds timeScale/deltaTime, so 30 frames of 1/60 s at time scale 1 add up to
		// 1800, and 1800/30 shows as "60.00".
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0f )
		{
			fps = (accum/frames).ToString("f2"); 
			timeleft = updateDelay;
			accum = 0f;
			frames = 0;
		}
	}
	
	void OnGUI()
	{
		if(!isEnabled)return;
		GUI.Label(new Rect(0f,Screen.height - 30,150,30), "FPS: " + fps, fpsStyle);
	}
}
