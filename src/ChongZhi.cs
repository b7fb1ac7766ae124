/*
 * Handles purchases: buying gold bricks through two Android payment wrappers, and exchanging gold
 * for cash locally. ChongGold and ChongCash set the gold flag. ZhifuResult reads that flag to
 * decide whether gold or cash is credited when a result arrives. Mes collects payment details that
 * are sent as an analytics event with the result and then cleared. While a ZhifuBao order is
 * pending, flag makes Update count frames so that Loading is hidden after a timeout.
 */
using UnityEngine;
using System.Collections.Generic;
public class ChongZhi : MonoBehaviour {
	public static string ZFBurl="http://pay.example:20002/shebao_server?";
	public MainMenu Main_;
	AndroidJavaObject jos;
	public GameObject Loading;
	/// <summary>
	/// Set by ZhifuBao and cleared by ZhifuResult or by the Update timeout.
	/// </summary>
	private static bool flag;
	public GameObject Zhifu;
	public static bool zhifuflag;
	public GameObject zhifuLoad;
	public GameObject wangluo;
	int numcunt;
	/// <summary>
	/// Dictionary.Add throws on a key already present, and the catch blocks absorb that. Entries
	/// therefore stay until ZhifuResult or OnEnable clears them.
	/// </summary>
	System.Collections.Generic.Dictionary<string, object> Mes=new System.Collections.Generic.Dictionary<string, object>();
	/// <summary>
	/// True for gold-brick purchases and false for cash exchange. ZhifuResult reads it to choose
	/// what to credit.
	/// </summary>
	bool gold=true;
	static int timenum;
	void OnEnable(){
		Loading.SetActive(false);
		Mes.Clear();
	}
	void Start(){
        if (GameObject.Find("2DUI/Camera/AllPanels/Anchor_center/充值"))
        {
            Debug.Log("可以找到支付接口");
        }
		// The MM wrapper is initialised at start, only on Android with Talking.MM set, before
		// Mobile places orders through it.
		if (Application.platform == RuntimePlatform.Android&&Talking.MM)
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.evtevia.game.hunter.CustomUnityPlayerActivity"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapperMM"))
                {
                    jo.Call("Unity_Init");
                }
            }
        }
	}
	void ZhifuBao() {
		Zhifu.SetActive(false);
		flag = true;
		if (Application.platform == RuntimePlatform.Android)
        {
			// The order number is a random value from 1001 to 1998 followed by whole seconds since
			// start. For example, 1500 at 42.7 s gives "150042".
			string num = Random.Range(1001, 1999) + string.Empty + ((int)Time.time);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.evtevia.game.hunter.CustomUnityPlayerActivity"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapperAlipay"))
                {
                    // The last two arguments pass this object's scene path and the method name
                    // ZhifuResult as the target for the payment result.
                    jo.Call("Order",
                        goldPrice.DicGold[GoldContents.goldID].title.ToString(),
                        goldPrice.DicGold[GoldContents.goldID].title.ToString(),
                        goldPrice.DicGold[GoldContents.goldID].priceCNY.ToString(),
                        num,
                        ZFBurl+"user="+UserBo.ub.userId+"&itemId="+GoldContents.goldID.ToString(),
                        "2DUI/Camera/AllPanels/Anchor_center/充值",
                        "ZhifuResult"
                        );
                }
            }
        }
		// This runs on every platform, so the analytics entries are filled even when no order was
		// placed.
		try{
			Mes.Add("方式","支付宝");
			Mes.Add("数量",goldPrice.DicGold[GoldContents.goldID].priceCNY.ToString());
			Mes.Add("描述",goldPrice.DicGold[GoldContents.goldID].summry);
		}
		catch(System.Exception){
			
		}
	}
    void Mobile()
    {
        Zhifu.SetActive(false);
        if (Application.platform == RuntimePlatform.Android)
        {
			using (AndroidJavaClass jc = new AndroidJavaClass("com.evtevia.game.hunter.CustomUnityPlayerActivity"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapperMM"))
				{
					jo.Call("Unity_Order",
						GoldContents.goldID,
						UserBo.ub.userId.ToString(),
						"2DUI/Camera/AllPanels/Anchor_center/充值",
						"ZhifuResult"
					);
				}
			}
        }
		try
        {
			Mes.Add("方式","中国移动");
			Mes.Add("数量",goldPrice.DicGold[GoldContents.goldID].priceCNY.ToString());
			Mes.Add("描述",goldPrice.DicGold[GoldContents.goldID].summry);
		}
		catch(System.Exception)
		{
			
		}
    }

    void CON()
    {
        // Opens the device settings screen by starting an Intent with the settings action on the
        // current activity.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject je = new AndroidJavaObject("java.lang.String", new object[] { "android.settings.SETTINGS" });
        AndroidJavaObject jr = new AndroidJavaObject("android.content.Intent", new object[] { je });
        jo.Call("startActivity", jr);
    }
    void ChongGold()
    {
		gold=true;
		// Without a network, only the warning object is shown. With a network, an order is placed
		// only when Talking.MM is set.
		if(Application.internetReachability==NetworkReachability.NotReachable){
			wangluo.SetActive(true);
		}
		else{
			if(Talking.MM){
				Mobile();
			}
		}
        
    }
	void ChongCash(){
		gold=false;
		// The popup callbacks are method names on this object: GoGold when the balance is short,
		// sureChong to confirm.
		if(UserBo.ub.userVRmb < cashPrice.DicCash[CashContents.goldID].gold){
			PopupPanel.Ask(gameObject,"GoGold","你的金砖数量不足,是否需要前去购买金砖");
		}
		else{
			PopupPanel.Ask(gameObject,"sureChong","是否要用金砖换取钞票");
		}
	}
	void sureChong(){
		// The exchange changes both local balances without any server request.
		UserBo.ub.userMoney+=cashPrice.DicCash[CashContents.goldID].cash;
		UserBo.ub.userVRmb-=cashPrice.DicCash[CashContents.goldID].gold;
		GameObject.Find("AudioCash").audio.Play();
	}
    void GoGold()
    {
        Main_.GoGold();
    }
    public  void ZhifuResult(string str){
		if (Application.platform == RuntimePlatform.Android)
        {
			using (AndroidJavaClass jc = new AndroidJavaClass("com.evtevia.game.hunter.CustomUnityPlayerActivity"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("payWrapperMM"))
				{
					// On every result, the native cache is cleared and the server balance is
					// requested before success is checked.
					jo.Call("Unity_ClearCache");
				}
			}
		}
		SocketSend.SendMSG_8_RMB(UserBo.ub.userId);
		Loading.SetActive(false);
		flag = false;
		numcunt = 0;
		// Only the exact strings "true" and "false" are handled. Any other value just resets the
		// pending state and leaves Mes untouched.
		if(str=="true"){
			UserBo.ub.actId = 6;
			// GoldContents.goldID is a string key into DicGold, while CashContents.goldID is an
			// int key into DicCash.
			if(gold){
				UserBo.ub.userVRmb+=goldPrice.DicGold[GoldContents.goldID].gold;
				TalkingDataGA.OnEvent("购买金砖",Mes);
			}
			else{
				UserBo.ub.userMoney+=cashPrice.DicCash[CashContents.goldID].cash;
				TalkingDataGA.OnEvent("购买钞票",Mes);
			}
			Mes.Clear();
			zhifuflag=true;
			zhifuLoad.SetActive(true);
		}
		if(str=="false"){
			TalkingDataGA.OnEvent("购买失败",Mes);
			Mes.Clear();
			zhifuflag=false;
			zhifuLoad.SetActive(true);
		}
    }
    void Update()
    {
		if(flag){
			numcunt++;
	        // At 60 fps, 600 frames is about ten seconds before Loading is hidden anyway.
	        if (numcunt >=600)
	        {
	            Loading.SetActive(false);
	            flag = false;
	            numcunt = 0;
	        }
		}
        if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.JoystickButton7))
        {            
            Loading.SetActive(false);
        }
    }
}
