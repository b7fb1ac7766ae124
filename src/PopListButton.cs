/*
 * Toggles tweened buttons between two states, swapping which bow object is active and saving the
 * state in PlayerPrefs for Start to restore.
 */
using UnityEngine;

public class PopListButton : MonoBehaviour {
	
	public TweenPosition[] buttons;
	public Transform bow;
	public Transform bow2;
	
	bool show = true;
	
	// Use this for initialization
	void Start () {
	
		// show is preset to the opposite state, so OnClick replays the forward tweens for a saved
		// 1 and the reverse ones otherwise.
		if (PlayerPrefs.GetInt("buttonS") > 0) {
			show = false;
			OnClick();
		
		}
		
		else { 
			show = true;
			OnClick();
		}
	}
	
	void OnClick () {
	
		if (show) {
			for (int i = 0; i<buttons.Length; i++){
				buttons[i].Play(false);
			}
			
			bow.gameObject.SetActive(true);
			bow2.gameObject.SetActive(false);
			
			PlayerPrefs.SetInt("buttonS", -1);
			
			show = false;
			
		}
		else {
			for (int i = 0; i<buttons.Length; i++){
				buttons[i].Play(true);
			}
			
			bow2.gameObject.SetActive(true);
			bow.gameObject.SetActive(false);
			
			PlayerPrefs.SetInt("buttonS", 1);
			
			show = true;
		}
		
	
	}
}
