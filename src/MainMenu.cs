/*
 * Runs a main-menu screen: it starts either the first story battle or the map scene, and switches
 * among recharge and stamina panels. Network steps send a socket message, then start
 * ShuJuQingQiu.QingQiu with the name of a callback (PlayG, HadCC or Jinti) that takes a bool
 * success flag. The private now_tag records which panel was opened last, so Tuichuchongzhi can
 * choose the matching back step. Static fields on other classes carry setup into the next scene.
 */
using UnityEngine;
using System.Collections;
public class MainMenu : MonoBehaviour {
	public GameObject _chongzhi;
	public GameObject _chongzhiItem;
	public GameObject _chongzhijin;
	public UIPanel _chongzhiItem2;
	public UIPanel _chongzhijin2;
	public GameObject _chongzhiR;
	public GameObject _tili;
	public GameObject _zhujiemian;
	public GameObject main;
	public GameObject Zhuce;
	public GameObject Anchor;
	public Camera ca;
	public TweenPosition backui;
    /// <summary>
    /// Set from 0 to 1 on the first play and never reset here.
    /// </summary>
    public static int Destrytype = 0;
    /// <summary>
    /// Empty means no recharge panel is open; every opener sets it after changing visibility.
    /// </summary>
    private string now_tag = string.Empty;
    private void toPlay()
    {
        StartCoroutine("StartPlay");
    }

    /// <summary>
    /// If the first story entry has isSuccess 0, it sends the in-game message and waits for PlayG;
    /// otherwise it loads the map at once. The 0.1 s wait only ends the coroutine.
    /// </summary>
    private System.Collections.IEnumerator StartPlay()
    {
        if (Destrytype == 0)
        {
            Destrytype = 1;
        }
		start_main.scenename = "Battel";
		Debug.Log("当前剧情" + UserBo.ub.userDramaId);
		if(JuQingList.List[0].isSuccess==0)
		{
			// Slot 1 holds the user id and the rest are fixed; the same eight values are sent in
			// the same order.
			ReadyInGame.gameID=new int[8];
			ReadyInGame.gameID[0]=1;
			ReadyInGame.gameID[1]=UserBo.ub.userId;
			ReadyInGame.gameID[2]=1;
			ReadyInGame.gameID[3]=0;
			ReadyInGame.gameID[4]=0;
			ReadyInGame.gameID[5]=0;
			ReadyInGame.gameID[6]=0;
			ReadyInGame.gameID[7]=0;
            SocketSend.SendMSG_10_InGame(ReadyInGame.gameID[0], ReadyInGame.gameID[1], ReadyInGame.gameID[2],ReadyInGame.gameID[3],ReadyInGame.gameID[4],ReadyInGame.gameID[5],ReadyInGame.gameID[6],ReadyInGame.gameID[7]);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "PlayG"));
		}
		else
		{
			DaBenY();
		}
        yield return new WaitForSeconds(0.1f);
    }

	void PlayG(bool T)
	{
		if(T){
			// Gun 1001 is the lookup key for both the model id and the gun type, and both bullet
			// slots get 20.
			int gunId=1001;
	        MessionControl.StartType = 1;
	        PlayerPrefs.SetInt("PlayNum", 1);
	        MessionControl.attackType = 1;
	        LevelSelect.nowID = 1;
	        PlayerControl.HERT[0] = 96;
	        PlayerControl.MOLDLEID[0] = ConfigOfGunBase.GunBase[gunId].modeId;
			PlayerControl.BULLET[0] = PlayerControl.BULLET[1] = 20;
			PlayerControl.GUNID[0] = gunId;
	        PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[gunId].gunType;
	        // Achievements with locationId 1 are copied in list order from Tags[0]: if entries 2
	        // and 5 match, Tags[0] and Tags[1] get their ids. Tags needs room for every match.
	        int type=0;
	        for (int i = 0; i < AchievementList.AList.Count; i++)
	        {
	            if (AchievementList.AList[i].locationId == 1)
	            {
	                ResultShow.Tags[type] = AchievementList.AList[i].id;
	                type++;
	            }
	        }
	        // Game info 1's reward id indexes both the exp and cash tables.
	        LevelSelect.exp = Reward.rewardExp[GameInfo.DicGameInfo[1].rewardId].rewardNum;//最终经验
	        LevelSelect.money = Reward.rewardCash[GameInfo.DicGameInfo[1].rewardId].rewardNum;
	        Loading.SceneName = "10801001";
	        Application.LoadLevel("Loading");
		}
	}
	private void DaBenY(){
		Loading.SceneName = "map";
		Application.LoadLevel("Loading");
	}
	private void GoinDaBenY(bool T){
		if(T){
			Loading.SceneName = "map";
			Application.LoadLevel("Loading");
		}	
		else if(!T){
			// Choosing retry calls DaBenY, which loads the map.
			PopupPanel.Ask(gameObject,"DaBenY","网络连接失败，是否重新连接？");
		}
	}
	
	void ReAccount(){
		main.SetActive(false);
		Zhuce.SetActive(true);
		Anchor.SendMessage(PanelControl.FunName,"Panel_DengLu");
	}

	void Jinruchongzhi()
	{
		// Requests only when the recharge root is inactive. Dragging stays off until
		// Tuichuchongzhi turns it back on.
		if(!_chongzhi.activeInHierarchy){
			CameraRect.UserDrag=false;
			SocketSend.SendMSG_66(UserBo.ub.userId);
    		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadCC"));
		}
	}
	void JinruchongzhiItem(){
		if(ca!=null){
			ca.gameObject.SetActive(false);
		}
		_chongzhiR.SetActive(false);
		_chongzhiItem.SetActive(true);
		now_tag="chongzhiItem";
	}
	void HadCC(bool T){
		if(T){
			if(ca!=null){
				ca.gameObject.SetActive(false);
			}
			if(_zhujiemian!=null){
				_zhujiemian.SetActive(false);
			}
			
			_chongzhi.SetActive(true);
			_chongzhiR.SetActive(true);
			_chongzhiItem.SetActive(false);
			_chongzhijin.SetActive(false);
			if(_tili!=null){
				_tili.SetActive(false);
			}
			
			now_tag="chongzhi";
		}
	}

	void JinruchongzhiItem2(){
		if(ca!=null){
			ca.gameObject.SetActive(false);
		}
		_chongzhijin2.transform.localPosition=new Vector3(0,0,-20);
		_chongzhiR.SetActive(false);
		_chongzhijin.SetActive(true);
		// Clip centre x is half the screen width and its width the full screen: a 1920-wide screen
		// gives (960, 0, 1920, 1536).
		_chongzhijin2.clipRange=new Vector4(Screen.width*0.5f,0,Screen.width,1536);
		now_tag="chongzhiJin";
	}
	/// <summary>
	/// Picks the back step from now_tag. The camera is turned on first, and the sub-panel cases
	/// turn it off again.
	/// </summary>
	void Tuichuchongzhi(){
		if(ca!=null){
			ca.gameObject.SetActive(true);
		}
		if(now_tag=="chongzhi"){
			_chongzhi.SetActive(false);
			
			if(_zhujiemian!=null){
				_zhujiemian.SetActive(true);
			}
			now_tag=string.Empty;
		}
		else if(now_tag=="chongzhiItem"){
			if(ca!=null){
				ca.gameObject.SetActive(false);
			}
			_chongzhiR.SetActive(true);
			_chongzhiItem.SetActive(false);
			_chongzhiItem2.transform.localPosition=new Vector3(0,0,-20);
			now_tag="chongzhi";
		}
		else if(now_tag=="chongzhiJin"){
			if(ca!=null){
				ca.gameObject.SetActive(false);
			}
			_chongzhiR.SetActive(true);
			_chongzhijin.SetActive(false);
			_chongzhijin2.transform.localPosition=new Vector3(0,0,-20);
			now_tag="chongzhi";
		}
		else if(now_tag=="chongzhi_"){
			_chongzhi.SetActive(false);
			if(_zhujiemian!=null){
				_zhujiemian.SetActive(true);
			}
			now_tag=string.Empty;
			Jinrutili();
		}
		else if(now_tag=="GoGold_"){
			_chongzhijin.SetActive(false);
			JinruchongzhiItem();
			now_tag="GoldObj";
		}
		else if(now_tag=="CashObj"){
			_chongzhijin.SetActive(false);
			_chongzhi.SetActive(false);
			if(_zhujiemian!=null){
				_zhujiemian.SetActive(true);
			}
			now_tag=string.Empty;
		}
		else if(now_tag=="GoldObj"){
			Time.timeScale=1;
			_chongzhijin.SetActive(false);
			_chongzhi.SetActive(false);
			if(_zhujiemian!=null){
				_zhujiemian.SetActive(true);
			}
			now_tag=string.Empty;
		}
		CameraRect.UserDrag=true;
	}
	/// <summary>
	/// JinruchongzhiItem2 sets chongzhiJin, which is then replaced here.
	/// </summary>
	public void GoGold(){
		JinruchongzhiItem2();
		_chongzhiItem.SetActive(false);
		now_tag="GoGold_";
	}
	public void Jinti(bool T){
		if(T){
			if(ca!=null){
				ca.gameObject.SetActive(false);
			}
			_chongzhiItem.SetActive(false);
			// Does nothing if the stamina panel is already showing.
			if(!_tili.activeInHierarchy){
				if(_zhujiemian!=null){
					_zhujiemian.SetActive(false);
				}
				
				_chongzhi.SetActive(false);
				_tili.SetActive(true);
			}
		}
	}
	public void JinItem2(){
		_chongzhi.SetActive(true);
		JinruchongzhiItem2();
		now_tag="chongzhi_";
	}
	public void GoldObj(){
		
		_chongzhi.SetActive(true);
		_chongzhiItem.SetActive(false);
		JinruchongzhiItem2();
		now_tag="GoldObj";
	}
	public void CashObj(){
		_chongzhi.SetActive(true);
		_chongzhijin.SetActive(false);
		JinruchongzhiItem();
		now_tag="CashObj";
	}
	public void Jinrutili(){
		SocketSend.SendMSG_66(UserBo.ub.userId);
    	StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "Jinti"));
		
	}
	/// <summary>
	/// Leaves now_tag and CameraRect.UserDrag unchanged.
	/// </summary>
	void Tuichutili(){
		if(ca!=null){
			ca.gameObject.SetActive(true);
		}
		_tili.SetActive(false);
		
		if(_zhujiemian!=null){
			_zhujiemian.SetActive(true);
		}
	}
    void GoldToCash()
    {

    }
}
