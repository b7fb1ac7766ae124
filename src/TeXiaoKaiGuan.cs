/*
 * Applies two saved settings for a scene camera, quality level and left/right control layout, both
 * read from PlayerPrefs in Start. GetAction turns the listed scripts and parts off for level 0 and
 * on for every other value, and sets the camera far clip per level for four scene names. LeftRight
 * and OptionLR save and apply the hand choice, and the static Left_Right and colour fields expose
 * the current values to other code.
 */
using UnityEngine;

public class TeXiaoKaiGuan : MonoBehaviour {
	/// <summary>
	/// Holds "left" or "right", and stays empty until a choice is saved.
	/// </summary>
	public static string Left_Right=string.Empty;
	public Color EnvColor = new Color(0.48f, 0.48f, 0.48f, 1.0f);
	public Color EnvRimColor = new Color(0.7f, 0.55f, 0.25f, 1.0f);
	
	/// <summary>
	/// Copied from the inspector colours in Start, so they hold the values of the last instance
	/// that started.
	/// </summary>
	public static Color _EnvColor;
	public static Color _EnvRimColor;
	
	public MonoBehaviour[] scripts;
	public GameObject[] parts;
	Camera mycamera;
	
	public GameObject[] panels;
	static System.Collections.Generic.Dictionary<string,int> gi;
	static System.Collections.Generic.Dictionary<string,int> gj;
	static System.Collections.Generic.Dictionary<string,int> gk;
	static System.Collections.Generic.Dictionary<string,int> gl;
	void Start () {
		_EnvColor = EnvColor;
		_EnvRimColor = EnvRimColor;
		mycamera = transform.GetComponent<Camera>();
		// GetInt returns 0 when no quality is saved, so a first run uses the lowest setting.
		GetAction(PlayerPrefs.GetInt("quality"));
		
		Left_Right = PlayerPrefs.GetString("left_right");
		// panels[1] and panels[2] are the left and right layouts; with nothing saved, both stay
		// hidden.
		if(Left_Right=="left"){
			panels[1].SetActive(true);
			panels[2].SetActive(false);
		}else if(Left_Right=="right"){
			panels[1].SetActive(false);
			panels[2].SetActive(true);
		}else{
			panels[1].SetActive(false);
			panels[2].SetActive(false);
		}
	}
	
	/// <summary>
	/// Used for the first choice: unlike OptionLR, it also hides panels[0] and shows panels[3]. Any
	/// string other than "left" counts as right.
	/// </summary>
	public void LeftRight(string str){
		if(str=="left"){
			PlayerPrefs.SetString("left_right","left");
			Left_Right = "left";
			panels[0].SetActive(false);
			panels[1].SetActive(true);
			panels[2].SetActive(false);
		}else{
			PlayerPrefs.SetString("left_right","right");
			Left_Right = "right";
			panels[0].SetActive(false);
			panels[1].SetActive(false);
			panels[2].SetActive(true);
		}
		panels[3].SetActive(true);
	}
	
	
	/// <summary>
	/// Changes the saved hand without touching panels 0 and 3.
	/// </summary>
	public void OptionLR(string str){
		if(str=="left"){
			PlayerPrefs.SetString("left_right","left");
			Left_Right = "left";
			panels[1].SetActive(true);
			panels[2].SetActive(false);
		}else{
			PlayerPrefs.SetString("left_right","right");
			Left_Right = "right";
			panels[1].SetActive(false);
			panels[2].SetActive(true);
		}
	}
	
	/// <summary>
	/// Levels 0, 3 and 6 have their own cases, and any other value, such as 1 or 9, falls to the
	/// high setting. Scenes not listed keep their camera far clip.
	/// </summary>
	public void GetAction(int q_lv){
		switch(q_lv){
		case 0:
			for(int i =0;i<scripts.Length;i++){
				if(scripts[i]!=null){
					scripts[i].enabled = false;
				}
			}
			if(parts.Length>0){
				for(int i=0;i<parts.Length;i++){
					if(parts[i]!=null){
						parts[i].SetActive(false);
					}
				}
			}
			// Example: in scene "10801001", level 0 gives far clip 100, level 3 gives 120, level 6
			// gives 160 and high gives 200; the other three scenes get 100, 110, 120 and 130.
			switch(Application.loadedLevelName){
			case "10801001":
				mycamera.farClipPlane = 100;
				break;
			case "10801002":
				mycamera.farClipPlane = 100;
				break;
			case "10801003":
				mycamera.farClipPlane = 100;
				break;
			case "10801004":
				mycamera.farClipPlane = 100;
				break;
			}
			break;
		case 3://低质量1
			for(int i =0;i<scripts.Length;i++){
				if(scripts[i]!=null){
					scripts[i].enabled = true;
				}
			}
			if(parts.Length>0){
				for(int i=0;i<parts.Length;i++){
					if(parts[i]!=null){
						parts[i].SetActive(true);
					}
				}
			}
			switch(Application.loadedLevelName){
			case "10801001":
				mycamera.farClipPlane = 120;
				break;
			case "10801002":
				mycamera.farClipPlane = 110;
				break;
			case "10801003":
				mycamera.farClipPlane = 110;
				break;
			case "10801004":
				mycamera.farClipPlane = 110;
				break;
			}
			break;
		case 6://中质量
			for(int i =0;i<scripts.Length;i++){
				if(scripts[i]!=null){
					scripts[i].enabled = true;
				}
			}
			if(parts.Length>0){
				for(int i=0;i<parts.Length;i++){
					if(parts[i]!=null){
						parts[i].SetActive(true);
					}
				}
			}
			switch(Application.loadedLevelName){
			case "10801001":
				mycamera.farClipPlane = 160;
				break;
			case "10801002":
				mycamera.farClipPlane = 120;
				break;
			case "10801003":
				mycamera.farClipPlane = 120;
				break;
			case "10801004":
				mycamera.farClipPlane = 120;
				break;
			}
			break;
		default://高质量
			for(int i =0;i<scripts.Length;i++){
				if(scripts[i]!=null){
					scripts[i].enabled = true;
				}
			}
			if(parts.Length>0){
				for(int i=0;i<parts.Length;i++){
					if(parts[i]!=null){
						parts[i].SetActive(true);
					}
				}
			}
			switch(Application.loadedLevelName){
			case "10801001":
				mycamera.farClipPlane = 200;
				break;
			case "10801002":
				mycamera.farClipPlane = 130;
				break;
			case "10801003":
				mycamera.farClipPlane = 130;
				break;
			case "10801004":
				mycamera.farClipPlane = 130;
				break;
			}
			break;
		}
	}
}
