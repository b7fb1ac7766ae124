/*
 * Fills and drives the pre-battle panel for the level in LevelSelect.nowID. OnEnable shows the
 * equipped main and off-hand guns, the recommended weapon parsed from the level's recomWeapon
 * string, the user's details, the level text, the Start button and up to three achievement
 * targets. ShowSkill checks power and weapons, sends the game IDs and passes the name GoPlayMap to
 * ShuJuQingQiu.QingQiu. GoPlayMap copies gun stats into PlayerControl and loads the Loading scene.
 * ShowGun uses the strs array that OnEnable parsed, so it relies on OnEnable having run first. It
 * sends the player to the store, the modification panel or the upgrade panel, or shows the gun
 * model, which Update lets the player rotate and CloseShow removes.
 */
using UnityEngine;

public class ReadyInGame : MonoBehaviour {

	public UILabel[] label_;
	public GameObject Startobj;
	public UILabel[] roleMes;
	public UITexture[] roleGuns;
	public UISprite[] gunpics;
	public UILabel[] gunlevel;
	public UISprite[] heads;
	public UILabel[] misDec;
	public UILabel ddTili;

	//枪的星级显示
	public GameObject[] star1;
	public GameObject[] star2;
	public GameObject[] star3;

	//星级提示
	public GameObject gaizaoPanel;
	public GameObject selectPanel;
	public GameObject upGun;
	public GameObject upPanel;
	public CreatBuilding CB;
	public GaiZaoPanel GZ;
	public GameObject Levelselect;
	public GameObject huodongbutton;

	//枪的升级提示
	public UpmyGun upmygun;

	public static int[] gameID = new int[8];





	void OnEnable () {


		//按钮显示文字
		ddTili.text = UserHpList.gameCostPower.ToString();
		//枪的显示(主手)

		if(UserGuns.zhushouID != 0)
		{
			// The model key is the gun ID followed by its star level as text. For example, ID 12
			// at star 3 gives "123", and GoPlayMap and ShowGun build their keys the same way.
			string getModleId = UserGuns.zhushouID + "" + ConfigOfGunBase.UserGunType[UserGuns.zhushouID].starLevel;

			roleGuns[0].mainTexture = Resources.Load("gunspic/"+ GunModleList.GList[getModleId].picId) as Texture2D;
			gunpics[0].gameObject.SetActive(true);
			roleGuns[0].gameObject.SetActive(true);
			roleMes[2].text = ConfigOfGunBase.GunBase[UserGuns.zhushouID].gunName;
			gunlevel[0].text = "+" + ConfigOfGunBase.UserGunType[UserGuns.zhushouID].gunLevel;
			// A star is lit when its index is below starLevel, so star level 3 lights stars 0–2
			// and hides 3–4; star1 needs at least five entries.
			for (int i = 0; i < 5; i++) {
				if(i< ConfigOfGunBase.UserGunType[UserGuns.zhushouID].starLevel){
					star1[i].SetActive(true);
				}else{
					star1[i].SetActive(false);
				}
				
			}
		
		}else{
			//没有粗枪
			roleGuns[0].gameObject.SetActive(false);
			gunpics[0].gameObject.SetActive(false);
			roleMes[2].text = string.Empty ;
			gunlevel[0].text = string.Empty;
			for (int i = 0; i < 5; i++) {
				
					star1[i].SetActive(false);
			}
		
		}
		//---------------------------------------------------------------
		//枪的显示(副手) 
		if(UserGuns.fushouID != 0){
			// Same display as the main gun, using slot 1 of the arrays, roleMes[3] and star2.
			string getModleId = UserGuns.fushouID + "" + ConfigOfGunBase.UserGunType[UserGuns.fushouID].starLevel;

			roleGuns[1].mainTexture = Resources.Load("gunspic/"+ GunModleList.GList[getModleId].picId) as Texture2D;
			gunpics[1].gameObject.SetActive(true);
			roleGuns[1].gameObject.SetActive(true);
			roleMes[3].text = ConfigOfGunBase.GunBase[UserGuns.fushouID].gunName;
			gunlevel[1].text = "+" + ConfigOfGunBase.UserGunType[UserGuns.fushouID].gunLevel;
			for (int i = 0; i < 5; i++) {
				if(i< ConfigOfGunBase.UserGunType[UserGuns.fushouID].starLevel){
					star2[i].SetActive(true);
				}else{
					star2[i].SetActive(false);
				}
				
			}
		}else{
			//没有副枪
			gunpics[1].gameObject.SetActive(false);
			roleGuns[1].gameObject.SetActive(false);
			roleMes[3].text = string.Empty ;
			gunlevel[1].text = string.Empty;
			for (int i = 0; i < 5; i++) {
				
					star2[i].SetActive(false);
			}
		}
		//--------------------------------------------------------
		//推荐枪械
		strs = GameInfo.DicGameInfo[LevelSelect.nowID].recomWeapon.Split(',');
		string p = strs[0]+strs[1];
		roleGuns[2].mainTexture = Resources.Load("gunspic/"+ GunModleList.GList[p].picId) as Texture2D;
		roleMes[4].text = ConfigOfGunBase.GunBase[int.Parse(strs[0])].gunName;
		
		gunlevel[2].text = "+" + strs[2];
		
		for (int i = 0; i < 5; i++) {
			if(i< int.Parse(strs[1])){
				star3[i].SetActive(true);
			}else{
				star3[i].SetActive(false);
			}
			
		}
		//用户信息
		roleMes[0].text = UserBo.ub.userName;
		roleMes[1].text = UserBo.ub.userExp + "/" + UserBo.ub.userMaxExp;
		
		// The progress label shows the current level over a fixed 60.
		label_[4].text = LevelSelect.nowID + "/60";

		//副本描述
		label_[0].text = GameInfo.DicGameInfo[LevelSelect.nowID].name;//副本名称
		label_[1].text = GameInfo.DicGameInfo[LevelSelect.nowID].summary;//描述
		label_[2].text = LevelSelect.exp.ToString();//经验
		label_[3].text = LevelSelect.money.ToString();//金币

		Debug.Log ("剧情ID：   "+LevelSelect.nowID);
		// The Start button appears only for levels up to userDramaId.
		if(LevelSelect.nowID <= UserBo.ub.userDramaId)
		{
			Startobj.SetActive(true);
		}else{
			Startobj.SetActive(false);
		}
		// Each achievement located at this level fills the next slot from 0 upward. Its ID goes
		// into ResultShow.Tags for the result screen, its text into misDec, and a star0 or star1
		// head is set from its TagetList completion. Tags holds three entries.
		int tagIndex = 0;
		for(int x = 0; x < AchievementList.AList.Count; x++)
		{
			if(AchievementList.AList[x].locationId == LevelSelect.nowID)
			{
			Debug.Log("成就目标：" + AchievementList.AList[x].id);
				ResultShow.Tags[tagIndex] = AchievementList.AList[x].id;
				misDec[tagIndex].text = AchievementList.AList[x].desc;
				if(TagetList.TList[AchievementList.AList[x].id].isSuccess == 0)
				{
				heads[tagIndex].spriteName = "star0";
				}else{
				heads[tagIndex].spriteName = "star1";
				}

				tagIndex++;
				
			}
		}




	}

	/// <summary>
	/// Does nothing when no level is selected. Otherwise it shows a popup if power is below the
	/// level cost or if neither gun slot is equipped, and only then sends the request to start the
	/// battle.
	/// </summary>
	void ShowSkill(){
		if(LevelSelect.nowID != 0){
			if(UserBo.ub.userPower < UserHpList.gameCostPower)
			{
				PopupPanel.Ask(null,string.Empty,"当前体力值不够。");
				
			}else if(UserGuns.zhushouID == 0 && UserGuns.fushouID == 0)
			{
				PopupPanel.Ask(null,string.Empty,"请至少装备一把武器。");
			}else{

			
			//点击战斗操作 储存游戏数据 ID
			SocketSend.SendMSG_10_InGame(gameID[0],gameID[1],gameID[2],gameID[3],gameID[4],gameID[5],gameID[6],gameID[7]);
			
			// GoPlayMap is the method on this object that takes a bool and loads the level only
			// when it is true.
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"GoPlayMap"));

			}
		}
		
	}
	
	/// <summary>
	/// When T is true, takes the scene name from the level's gameId and records the level, with
	/// attackType 1, in MessionControl. It then copies each equipped gun's fire, model, clips, ID
	/// and type into slot 0 (main) or 1 (off-hand) of PlayerControl's arrays. A slot whose gun ID
	/// is 0 is left as it was before Loading is opened.
	/// </summary>
	void GoPlayMap(bool T){
		//动画过场
		if(T){
			
			//动画过场
			Loading.SceneName = GameInfo.DicGameInfo[LevelSelect.nowID].gameId.ToString();
			MessionControl.StartType = LevelSelect.nowID;
			MessionControl.attackType = 1;
			
				if(UserGuns.fushouID!=0)
				{
				PlayerControl.HERT[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].fire;
				PlayerControl.MOLDLEID[1] = GunModleList.GList[UserGuns.fushouID+""+ConfigOfGunBase.UserGunType[UserGuns.fushouID].starLevel].modeId;
				PlayerControl.BULLET[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].clips;
				PlayerControl.GUNID[1] = UserGuns.fushouID;
				PlayerControl.GUNTYPE[1] = ConfigOfGunBase.GunBase[UserGuns.fushouID].gunType;

				}
				if(UserGuns.zhushouID!=0)
				{
				PlayerControl.HERT[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].fire;
				PlayerControl.MOLDLEID[0] = GunModleList.GList[UserGuns.zhushouID+""+ConfigOfGunBase.UserGunType[UserGuns.zhushouID].starLevel].modeId;
				PlayerControl.BULLET[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].clips;
				PlayerControl.GUNID[0] = UserGuns.zhushouID;
				PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[UserGuns.zhushouID].gunType;
				}
				Application.LoadLevel("Loading");
		}
		
	}
	
	void CloseMap(){
		gameObject.SetActive(false);
	}

	//升级枪械
	void ShowGun()
	{
		// Checks the recommended gun in order. If the user doesn't own it, ShowGun opens the
		// store. If its star level is below strs[1], it opens the modification panel. If its fire
		// is below strs[3], it opens the upgrade panel with upmygun.dingwei set to the gun ID.
		// Otherwise it shows its 3D model.
		int a = 0;
		if(ConfigOfGunBase.UserGunType.ContainsKey(int.Parse(strs[0]))){
			//判断星级是否达到
			if(ConfigOfGunBase.UserGunType[int.Parse(strs[0])].starLevel < int.Parse(strs[1]))
			{
				gaizaoPanel.transform.parent.gameObject.SetActive(true);
				gaizaoPanel.SetActive(true);
				Levelselect.SetActive(false);
				// Maps gunType to the tab index passed to GaiZaoPanel: 1→2, 2→3, 3→4, 4→1. Any
				// other type leaves a at 0.
				switch(ConfigOfGunBase.GunBase[int.Parse(strs[0])].gunType)
				{
				case 1:a = 2;break;
				case 2:a = 3;break;
				case 3:a = 4;break;
				case 4:a = 1;break;
				}
				GZ.GunButtonAction(a);
				//跳转到改造界面
				gameObject.SetActive(false);
				selectPanel.SetActive(false);
				huodongbutton.SetActive(false);
				Debug.Log("star");
			}else{
				//判断是否强化
				if(ConfigOfGunBase.UserGunType[int.Parse(strs[0])].fire < int.Parse(strs[3]))
				{
					Debug.Log(ConfigOfGunBase.UserGunType[int.Parse(strs[0])].fire);
					Debug.Log(int.Parse(strs[3]));
					switch(ConfigOfGunBase.GunBase[int.Parse(strs[0])].gunType)
					{
					case 1:a = 2;break;
					case 2:a = 3;break;
					case 3:a = 4;break;
					case 4:a = 1;break;
					}
					upmygun.dingwei = int.Parse(strs[0]);
					upGun.SetActive(true);
					upPanel.SetActive(true);
					Levelselect.SetActive(false);
					huodongbutton.SetActive(false);
					gameObject.SetActive(false);



				}else{
					// The activeInHierarchy check keeps a second click from spawning another model
					// while one is already shown.
					if(!showobj.activeInHierarchy)
					{
					showgun.parent.gameObject.SetActive(true);
					string oldgunnum = string.Empty;
					oldgunnum = strs[0]+string.Empty+strs[1];
					
					// The model prefab is looked up with the same ID-plus-star key used in
					// OnEnable.
					oldgun = Instantiate(Resources.Load("guns/"+ GunModleList.GList[oldgunnum].modeId)) as GameObject;
					oldgun.transform.parent = showgun;
					oldgun.transform.localScale = new Vector3(1,1,1);
					oldgun.transform.localPosition = new Vector3(0,0,0);
					showobj.SetActive(true);
					// The close button's SendMessageTo is pointed at this panel so that its click
					// message arrives here.
					showobj.transform.FindChild("closeshow").GetComponent<SendMessageTo>().tager = gameObject;
					Debug.Log("show");	
					}
				}
			}

		}else{
			// For a gun the user doesn't own, sets StoreControl.oldlocation to 3 and opens the
			// squad section through CB.
			StoreControl.oldlocation = 3;
			CB.ButtonAction("squad");
			gameObject.SetActive(false);
			Debug.Log ("商场");
		}

	}
	public GameObject showobj;
	public Transform showgun;
	private GameObject oldgun;
	private string[] strs;
	/// <summary>
	/// Undoes the last branch of ShowGun: it destroys the spawned model and hides both its holder
	/// and the view.
	/// </summary>
	void CloseShow(){
		Destroy(oldgun);
		showgun.parent.gameObject.SetActive(false);
		showobj.SetActive(false);
	}



	Vector3 oldpoint;
	/// <summary>
	/// While the model view is open, dragging rotates the model around its up axis by the
	/// horizontal mouse movement since the last frame × -10 × deltaTime. For example, a 5-pixel
	/// move right at deltaTime 0.02 turns it -1 degree.
	/// </summary>
	void Update(){
		if(showobj.activeInHierarchy){

			if (Input.GetButtonDown("Fire1")) {

				// Recording the press position first keeps the model from jumping on the first
				// drag frame.
				oldpoint = Input.mousePosition;
			}
			//控制枪械
			if (Input.GetButton("Fire1")) {

				oldgun.transform.Rotate(Vector3.up * Time.deltaTime * (Input.mousePosition - oldpoint).x * -10);
				oldpoint = Input.mousePosition;
		}
	}
}
}
