/*
 * Drives a share dialog for four social platforms held in a fixed array indexed 0 to 3.
 * SendSinaWeibo(num) stores the chosen index in nownum. If that platform is bound it opens the
 * dialog and fills its labels and icon; if not, it starts authorization. Share then posts the text
 * to platforms[nownum], and onShareCallBack (subscribed in Start, removed in OnDestroy) updates
 * the status label and the nowshare objects and sets success, which ToHide reads to decide whether
 * to close the dialog. Update greys out the sprite of each unbound platform every frame.
 */
using UnityEngine;
using UniShare;
using System;

public class ShareMessage : MonoBehaviour {
	public bool showDetailLog = false;
	public GameObject[] ShareObj;
	public UISprite[] sprites;
	public TweenPosition FenXiang;
	public UILabel[] labels;
	public UISprite weiboicon;
	public GameObject[] nowshare;

	OpenPlatformBase[] platforms = null;
	private string shareText;

	private bool isInited = false;
	void Start()
	{
		// The order here fixes each platform's index, which must match nownum, the switch in
		// SendSinaWeibo and the sprites array read in Update.
		platforms = new OpenPlatformBase[4];
		
		platforms[0] = SinaWeibo.instance;
		platforms[1] = TencentWeibo.instance;
		platforms[2] = Facebook.instance;
		platforms[3] = Twitter.instance;
		
		for (int i = 0; i < platforms.Length; i++)
		{
			platforms[i].OnCallBack += onShareCallBack;
		}
		
		shareText = "这款游戏太好玩了，欢迎小伙伴们来挑战！！！";
		isInited = true;

	}

	/// <summary>
	/// returnCount counts callbacks received and checkedCount counts shares sent by the current
	/// Share call; isSharing stays true until the first reaches the second.
	/// </summary>
	private int returnCount = 0;
	private int checkedCount = 0;

	private bool isSharing = false;



	void Share()
	{
		returnCount = 0;
		checkedCount = 0;
		
		// The message is the share text plus the current local time, formatted with the default
		// culture.
		string msgText = string.Format("{0} 创建于 {1}", shareText, DateTime.Now.ToString());
			// Only the platform chosen by the last SendSinaWeibo call is posted to, so
			// checkedCount ends as 0 or 1.
			if (platforms [nownum].IsBinded) {
					nowshare[0].SetActive (true);
					nowshare[2].SetActive (true);
					labels[3].text = "正在分享";
						platforms[nownum].Share(msgText);
						checkedCount++;
			}
		if (checkedCount > 0)
		{
			isSharing = true;
		}
		else
		{
		}
	}

	private bool success;
	/// <summary>
	/// Callbacks from all four platforms land here, not only from the one in nownum.
	/// </summary>
	public void onShareCallBack(UniShare.ResponseResult res)
	{
		Debug.Log("had get recalled");
		string msg = string.Empty;
		if (res.returnType == ReturnType.Success) {
				msg = string.Format (
						"分享 {0} 成功!\n", res.platformType);
				labels[3].text = "分享成功！！！";
				nowshare[1].SetActive(true);
				nowshare[2].SetActive(false);
				success = true;
		} else
		{
			if(showDetailLog)
			{
				msg = string.Format(
					"分享 {0} 失败:{1}\n", 
					res.platformType, 
					res.returnType.ToString() 
					);
			}else{
				msg = string.Format(
					"分享 {0} 失败:{1}|{2}\n", 
					res.platformType, 
					res.returnType.ToString(),
					res.description.ToString()
					);
			}

			labels[3].text = "分享失败！！！";
			nowshare[2].SetActive(false);
			nowshare[1].SetActive(true);
			success = false;
		}
		
		// With checkedCount 1, the first callback makes returnCount 1 and clears isSharing; with
		// checkedCount 0, any callback clears it.
		returnCount++;
		
		if (returnCount >= checkedCount)
		{
			isSharing = false;
		}
	}

	/// <summary>
	/// success holds the result of the last callback, so the dialog tween is reversed only after a
	/// successful share; the status objects are hidden either way.
	/// </summary>
	void ToHide(){
		if (success) {
						FenXiang.Play (false);
				} 
		nowshare[0].SetActive(false);
		nowshare[1].SetActive(false);
	}

	void CloseShare(){
		FenXiang.Play (false);
	}


	/// <summary>
	/// Logs out of the current platform, closes the dialog and then asks to authorize again.
	/// </summary>
	void ChangeLog() {
		platforms [nownum].Logout ();
		FenXiang.Play (false);
		platforms [nownum].Authorize ();
	}

	private int nownum;
	/// <summary>
	/// Example: num 2 with a bound platform plays the dialog tween forward and shows the Facebook
	/// name and icon; an unbound one skips the dialog and only calls Authorize. The account name
	/// comes from the same "weiboname" preference for every platform.
	/// </summary>
	void SendSinaWeibo(int num) {
		nownum = num;
		if (platforms [num].IsBinded) {
			FenXiang.Play(true);
				switch(num){
				case 0:
				labels[0].text = "新浪微博";
				labels[1].text = PlayerPrefs.GetString("weiboname");
				labels[2].text = shareText;
				weiboicon.spriteName = "sinaweibo";
					break;
				case 1:
				labels[0].text = "腾讯微博";
				labels[1].text = PlayerPrefs.GetString("weiboname");
				labels[2].text = shareText;
				weiboicon.spriteName = "tencentweibo";
					break; 
				case 2:
				labels[0].text = "FaceBook";
				labels[1].text = PlayerPrefs.GetString("weiboname");
				labels[2].text = shareText;
				weiboicon.spriteName = "facebook";
					break;
				case 3:
				labels[0].text = "Twitter";
				labels[1].text = PlayerPrefs.GetString("weiboname");
				labels[2].text = shareText;
				weiboicon.spriteName = "twitter";
					break;
				}
		}  else {
			platforms[num].Authorize(); 
			}
	}
	/// <summary>
	/// Expects sprites to have at least as many entries as platforms, one per index.
	/// </summary>
	void Update () {
	
		for(int i=0; i<platforms.Length;i++)
		{
			if (platforms[i].IsBinded)
			{
				sprites[i].color = Color.white;
			}
			else
			{
				sprites[i].color = Color.gray;
			}
		}
	}
	void OnDestroy()
	{
		for (int i = 0; i < platforms.Length; i++)
		{
			platforms[i].OnCallBack -= onShareCallBack;
		}
	}

}
