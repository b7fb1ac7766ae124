/*
 * Drives a gun-crafting panel. Enabling it clears the building selection, locks camera dragging
 * and requests data; ShowListNow then rebuilds one list entry per recipe in
 * ConfigOfGunBase.GunCompo. OpenCreate fills the detail view for one gun and colours the craft
 * button by whether the player has every part and the required level. ButtonAction case 2 sends
 * the craft request only when that colour says ready. DoneGunShow reads the static ifSucess
 * result, shows the crafted gun and updates local part stock, and disabling the panel restores
 * camera dragging.
 */
using UnityEngine;

	public class YinDi_heCheng : MonoBehaviour {
	public UIPanel ThisPanel;    //界面
	public GameObject ParentBuilding;    //父节点建筑
	public GameObject CreateButton;    //打开制作界面按钮
	public GameObject BackButton;    //退出按钮
	public GameObject Gunlist;    //合枪列表的父节点

	//合成返回数据
	public static int ifSucess;

	//合成列表
	public GameObject ListItem;    
	public GameObject MyGrid;    //列表网格
	private GameObject clone;

	//^^^^^^^^^^^^^^^^^^^^^^制作界面
	public GameObject Create_Panel;    //制作界面
	public UISprite[] GunStar;    //星星
	public UITexture GunPic;    //图片
	public UILabel GunName;    //枪支名称
	public UILabel GunWeight;    //材料显示
	public UILabel GunFire;     //攻击力
	public UILabel GunBullet;     //子弹数量
	public UILabel GunFocus;     //专注效率
	public UILabel GunStable;     //稳定性
	public UILabel[] GunPartName;     //所需名称
	public UILabel[] GunPartNum;     //所需数量
	public UILabel CreateNow;    //合成按钮显示
	public UILabel DoneName;     //成功打开窗口中的名称
	public UITexture DonePic;     //成功后打开窗口中的材料图片
	public GameObject DonePanel;     //成功打开窗口父节点

	public GameObject ToatlPanel;    //整体界面


	public static int NowGunID = 0;    //当前显示枪械cID
	/// <summary>
	/// This is the gun last opened in OpenCreate. ButtonAction case 2 and DoneGunShow both read it,
	/// so the craft request and the stock update apply to the gun on display.
	/// </summary>
	private int MyGunID;
	
	void Start () {
		// Sizes are authored for a 960x640 screen and scaled per axis. For example, at 1920x1080
		// the panel becomes 600 wide and 931.5 high.
		ThisPanel.SetRect(0, -20.4f*Screen.height/640f , 300*Screen.width/960f, 552*Screen.height/640f);
		MyGrid.transform.localPosition = new Vector3 (0, 167*Screen.height/640f, -18.47552f);

	}
	
	void OnEnable()
	{
		ParentBuilding.SendMessage ("CancelSelect");
		// Camera dragging stays off until OnDisable turns it back on.
		CameraRect.UserDrag=false;
		SocketSend.SendMSG_67 (UserBo.ub.userId);
		// Request 67 is sent, then this object and the method name ShowListNow are handed to
		// ShuJuQingQiu.QingQiu.
		StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject,"ShowListNow"));
	}

	void ButtonAction(int btNum)
	{
	    switch(btNum)
		{
		case 0:
			Create_Panel.gameObject.SetActive(false);
			ToatlPanel.gameObject.SetActive(false);
            CreateButton.gameObject.SetActive(true);
		    BackButton.gameObject.SetActive(true);
			break;
		case 1:    //关闭制造界面
			Create_Panel.gameObject.SetActive(false);
			break;
		case 2:    //合成
			// The button has no separate enabled flag. Only this exact colour, which OpenCreate
			// sets when every requirement holds, allows a craft.
			if(CreateNow.color == new Color(0.3f,0.8f,1,1))
			{
				SocketSend.SendMSG_65(UserBo.ub.userId,MyGunID);
				StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject,"DoneGunShow"));
			}
			break;
		case 3:    //关闭成功打开窗口
			DonePanel.gameObject.SetActive(false);
			Create_Panel.gameObject.SetActive(false);
			break;
		}
	}

	//成功打开合成窗口
	void DoneGunShow()
	{
		// ifSucess is assigned outside this class. It is reset to 0 below, so a later call without
		// a new result shows nothing.
		if(ifSucess==1)
		{
			DonePic.mainTexture = Resources.Load("gunspic/"+ConfigOfGunBase.GunBase[MyGunID].picId)as Texture2D;
			DoneName.text = "成功合成了["+ConfigOfGunBase.GunBase[MyGunID].gunName+"] !";
		    DonePanel.gameObject.SetActive(true);

			// Local stock drops by one of each of the three recipe parts and the gun is added as a
			// purchase is, matching a successful craft.
			MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartNum--;
			MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartNum--;
			MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartNum--;
			ConfigOfGunBase.BuyGun(MyGunID);
		}
		ifSucess = 0;
	}

	void OpenCreate(int gunID)    //打开制作界面
	{
		// All five stars are hidden first so a gun does not keep stars left over from the previous
		// one. A starLevel of 3 then lights indices 0 to 2.
		for(int j=0;j<5;j++)
		GunStar[j].gameObject.SetActive(false);    //重置状态

		for(int i=0;i<ConfigOfGunBase.GunBase[gunID].starLevel;i++)
			GunStar[i].gameObject.SetActive(true);    //星星

		MyGunID = gunID;
		GunPic.mainTexture = Resources.Load("gunspic/"+ConfigOfGunBase.GunBase[gunID].picId)as Texture2D;    //图片
		GunName.text = ConfigOfGunBase.GunBase[gunID].gunName;    //名称
		GunFire.text = ConfigOfGunBase.GunBase[gunID].fire.ToString();    //攻击力
		GunBullet.text = ConfigOfGunBase.GunBase[gunID].clips.ToString();    //子弹数


		//需要零件名称和库存
		if(MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart1))
		{
			// The label slot is chosen by the part's PartsType, not by its place in the recipe.
			// Owned parts show their stock in blue, and missing ones show 0 in orange-red.
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].text = "库存:"+MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartNum.ToString();
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].color = new Color(0, 0.7f, 1);
		}
		else
		{
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].text = "库存:0";
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartsType].color = new Color(1, 0.3f, 0);
		}
		if(MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart2))
		{
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].text = "库存:"+MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartNum.ToString();
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].color = new Color(0, 0.7f, 1);
		}
		
		else
		{
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].text = "库存:0";
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartsType].color = new Color(1, 0.3f, 0);
		}
		
		
		if(MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart3))
		{
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].text = "库存:"+MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartNum.ToString();
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].color = new Color(0, 0.7f, 1);
		}
		else
		{
			GunPartName[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].text = ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsName;
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].text = "库存:0";
			GunPartNum[ConfigOfGunBase.GunParts[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartsType].color = new Color(1, 0.3f, 0);
		}
		
		

		
		// A craft needs all three parts present with at least one of each, and gunClaimLv no
		// higher than the player's level. For example, a level 10 player holding every part still
		// sees orange-red for a gun that needs level 12.
		if(MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart1)
		   && MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart2)
		   && MyGunParts.TList.ContainsKey(ConfigOfGunBase.GunCompo[MyGunID].CompoPart3)
		   && MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart1].PartNum>0
		   && MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart2].PartNum>0
		   && MyGunParts.TList[ConfigOfGunBase.GunCompo[MyGunID].CompoPart3].PartNum>0
		   && ConfigOfGunBase.GunBase[MyGunID].gunClaimLv <= UserBo.ub.userLv
		   )
		{
			CreateNow.color = new Color(0.3f,0.8f,1,1);
		}
		else
		{
			CreateNow.color = new Color(1,0.3f,0,1);
		}


		Create_Panel.gameObject.SetActive(true);
	}


	void ShowListNow(bool T)
	{
		int i=0;
		foreach(Transform oldT in MyGrid.transform)
		{
		   // Unity defers Destroy to the end of the frame, so the old entries are still children
		   // while the new ones are added.
		   Destroy (oldT.gameObject);
		}

		foreach(int gID in ConfigOfGunBase.GunCompo.Keys)
		{
			clone =  Instantiate(ListItem) as GameObject;
			clone.transform.parent = MyGrid.transform;
			// Entries stack downward 160 units apart, so the third recipe sits at y = -320.
			clone.transform.localPosition = new Vector3(0,i*-160,0);
			clone.transform.localScale = new Vector3(1,1,1);
			clone.gameObject.SetActive(true);

			clone.name ="ListItem"+gID;
			// Each entry is named after its gun id but receives the recipe's CompoID through
			// GetMes.
			clone.SendMessage("GetMes",ConfigOfGunBase.GunCompo[gID].CompoID);    //合成配方ID
			i++;
		}
	}

	void OnDisable()
	{
		CameraRect.UserDrag=true;
	}

}
