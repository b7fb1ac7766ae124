/*
 * While the HuoDong panel is active, a new value in the static myText opens the bar for 3 seconds.
 * It then plays its closing animation and clears the text, and the bar hides once no animation is
 * playing.
 */
using UnityEngine;

public class Huodong_MsgBar : MonoBehaviour {

	
	public GameObject HuoDong;			//判断活动状态 如果所在不是活动面板则消息条关闭
	public UISprite MsgBar;
	public UILabel MsgText;
	public static string myText = string.Empty;
	private float Chache;
	private string OldString="111";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(HuoDong.activeSelf){
			if(myText!=string.Empty && myText!=OldString){
				Chache=3f;
				OldString = myText;
				MsgText.text = myText;
				MsgBar.gameObject.SetActive(true);
				animation.Play("msgbar_show");
			}
			
			if(myText!=string.Empty && myText==OldString){
				if(Chache>0){
					// About half a second after opening (timer between 2.4 and 2.6), the label's
					// own animation plays once.
					if(Chache>2.4f && Chache<2.6f){
						if(!MsgText.animation.isPlaying){
							MsgText.animation.Play();
						}
					}
					Chache-=Time.deltaTime;
				}else{
					animation.Play("msgbar_off");
					myText=string.Empty;
					OldString = string.Empty;
				}
			}
			
			if(myText==string.Empty && !animation.isPlaying && MsgBar.gameObject.activeSelf){
				MsgBar.gameObject.SetActive(false);
			}
		}
	}
}
