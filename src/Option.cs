/*
 * Settings panel that reloads the sound, music, quality and side choices from PlayerPrefs each
 * time it is enabled and shows them in its icons and slider. The toggle methods flip a flag, store
 * it as a string, and either pause all audio or mute the Audio source. Quality and side changes
 * are also sent to the MainCamera object with SendMessage.
 */
using UnityEngine;

public class Option : MonoBehaviour {
	[HideInInspector]
	public AudioSource audio_;
	public Transform[] backicon;
	public UISprite[] muIcon;
	bool soundO;
	bool musicO;
	public static int nowLocal = 10;
	public UISlider us;
	void OnEnable(){
		if(audio_==null){
			audio_=GameObject.Find("Audio").GetComponent<AudioSource>();
		}
		if(PlayerPrefs.GetString("Sound")=="FlagTrue"){
			muIcon[0].spriteName="开";
			soundO=true;
		}
		else{
			muIcon[0].spriteName="关";
			soundO=false;
		}

		if(PlayerPrefs.GetString("Music")=="FlagTrue"){
			muIcon[1].spriteName="开";
			musicO=true;
		}else{
			muIcon[1].spriteName="关";
			musicO=false;
		}
		nowLocal = PlayerPrefs.GetInt ("quality");
		// A missing quality key reads as 0, so the slider then starts at its minimum.
		us.value=nowLocal/10.0f;
		LeftRight (PlayerPrefs.GetString("left_right"));
		print ("当前质量级别：    "+ nowLocal);
	}
	
	void LeftRight(string str){
		// Any value other than "left", including an unset key, is treated as right and saved as
		// right.
		if(str=="left"){
			backicon[0].position=backicon[1].position;
			PlayerPrefs.SetString("left_right","left");
			try{
				GameObject.FindWithTag("MainCamera").SendMessage("OptionLR","left");
			}catch{
			}
		}else{
			backicon[0].position=backicon[2].position;
			PlayerPrefs.SetString("left_right","right");
			try{
				GameObject.FindWithTag("MainCamera").SendMessage("OptionLR","right");
			}catch{}
		}
	}

	void SoundB(){
		if(soundO){
			muIcon[0].spriteName="关";
			PlayerPrefs.SetString("Sound","FlagFalse");
			AudioListener.pause=true;
			soundO=false;
		}else{
			muIcon[0].spriteName="开";
			PlayerPrefs.SetString("Sound","FlagTrue");
			AudioListener.pause=false;
			soundO=true;
		}
	}
	void MusicB(){
		if(musicO){
			muIcon[1].spriteName="关";
			PlayerPrefs.SetString("Music","FlagFalse");
			audio_.mute=true;
			musicO=false;
		}else{
			muIcon[1].spriteName="开";
			PlayerPrefs.SetString("Music","FlagTrue");
			audio_.mute=false;
			musicO=true;
		}
	}
	
	void CloseThis(){
		this.gameObject.SetActive(false);
	}

	public void QUILITESETING(){
		// Maps the slider value to a level from 0 to 10, truncating: a slider value of 0.45 is
		// stored as 4.
		nowLocal=(int)(us.value*10);
		PlayerPrefs.SetInt ("quality",nowLocal);
		try{
			GameObject.FindWithTag("MainCamera").SendMessage("GetAction",nowLocal);
		}catch{}
		print ("quality   :    "+nowLocal);
	}
}
