/*
 * Fills the equipment screen: the gun in location 1, the gun in location 2, and the skill slots.
 * OnEnable redraws both views. ZhuFuGun fills a grid with one item per owned gun; HadEuipGun then
 * moves NowGunID into the chosen location, and CloseGunList redraws the guns and clears the grid.
 * SkillEvent sends a request and, when the reply comes back through HadSkillList, opens the skill
 * panel. skill_location is shared static state used by both the gun flow and the skill flow.
 */
using UnityEngine;
using LitJson;

public class UserGuns : MonoBehaviour
{
	public GameObject item;
	public UIGrid grid;
	public UILabel[] gun1;
	public UILabel[] gun2;
	public GameObject[] gunstars1;
	public GameObject[] gunstars2;
	public UITexture gunpic1;
	public UITexture gunpic2;

	public UILabel xiaodui_name1;
	public UILabel xiaodui_name2;
	public UITexture xiaodui_pic1;
	public UITexture xiaodui_pic2;
	public GameObject[] xiaodui_lock;

	public GameObject SkillPanel;

	public UILabel[] skill_name;
	public UILabel[] skill_count;
	public UITexture[] skill_pic;

	public GameObject skillGift;
	public GameObject[] skill_lock;

	/// <summary>
	/// Holds the UserGunType key of the gun in each location. A value of 0 means that location is
	/// empty; ShowGun works these out again each time it runs.
	/// </summary>
	public static int zhushouID;
	public static int fushouID;
	/// <summary>
	/// A one-shot flag. If it is 1 when the screen is enabled, the gift object is shown and the
	/// flag goes back to 0.
	/// </summary>
	public static int give = 0;

	void Start ()
	{
	
	}

	void OnEnable ()
	{
		ShowGun ();
		ShowMes ();

		if(give == 1)
		{
			skillGift.SetActive(true);
			give = 0;
		}else{
			skillGift.SetActive(false);
		}
	}

	public void ShowGun ()
	{
		int zhu = 0;
		int fu = 0;

		// If several guns share a location, the last key enumerated wins.
		foreach (int Key in ConfigOfGunBase.UserGunType.Keys) {
			if(ConfigOfGunBase.UserGunType[Key].location == 1)
			{
				zhushouID = Key;
				zhu ++;
			}else if(ConfigOfGunBase.UserGunType[Key].location == 2)
			{
				fushouID = Key;
				fu++;
			}
		}
		
		// The IDs are statics that keep their old values between calls. These resets stop a gun
		// that has since been unequipped from still being shown.
		if(zhu<=0)
		{
			zhushouID = 0;
		}
		
		if(fu<=0)
		{
			fushouID = 0;
		}
		
		if (zhushouID != 0) {

			gun1 [0].text = ConfigOfGunBase.GunBase [zhushouID].gunName;
			// The fire value is shown multiplied by 50, so a fire of 3 shows as "150".
			gun1 [1].text = (ConfigOfGunBase.UserGunType [zhushouID].fire * 50).ToString ();
			gun1 [2].text = ConfigOfGunBase.UserGunType [zhushouID].clips.ToString ();
			gun1 [3].text = "+" + ConfigOfGunBase.UserGunType [zhushouID].gunLevel;

			// The lookup key is the ID followed by the star level, both as text. ID 1001 with 3
			// stars gives "10013".
			string temp = zhushouID + string.Empty + ConfigOfGunBase.UserGunType [zhushouID].starLevel;
			gunpic1.mainTexture = Resources.Load ("gunspic/" + GunModleList.GList [temp].picId) as Texture2D;
			gunpic1.gameObject.SetActive (true);

			// Five star objects are expected. A star level of 3 lights indices 0 to 2 and hides 3
			// and 4.
			for (int i=0; i<5; i++) {
				if(i < ConfigOfGunBase.UserGunType [zhushouID].starLevel)
				{
					gunstars1[i].SetActive(true);
				}else{
					gunstars1[i].SetActive(false);
				}
			}

		} else {
			if (Localization.language == "中文") {
				gun1 [0].text = "未装备武器";
			} else {
				gun1 [0].text = "No Weapon";
			}

			gun1 [1].text = "0";
			gun1 [2].text = "0";
			gun1 [3].text = string.Empty;
			gunpic1.gameObject.SetActive (false);

			for (int i=0; i<5; i++) {
				gunstars1[i].SetActive(false);
			}
		}
		
		if (fushouID != 0) {
			
			gun2 [0].text = ConfigOfGunBase.GunBase [fushouID].gunName;
			gun2 [1].text = (ConfigOfGunBase.UserGunType [fushouID].fire * 50).ToString ();
			gun2 [2].text = ConfigOfGunBase.UserGunType [fushouID].clips.ToString ();
			gun2 [3].text = "+" + ConfigOfGunBase.UserGunType [fushouID].gunLevel;

			string temp = fushouID + string.Empty + ConfigOfGunBase.UserGunType [fushouID].starLevel;
			gunpic2.mainTexture = Resources.Load ("gunspic/" + GunModleList.GList [temp].picId) as Texture2D;
			gunpic2.gameObject.SetActive (true);

			for (int i=0; i<5; i++) {
				if(i < ConfigOfGunBase.UserGunType [fushouID].starLevel)
				{
					gunstars2[i].SetActive(true);
				}else{
					gunstars2[i].SetActive(false);
				}
			}

		} else {
			if (Localization.language == "中文") {
				gun2 [0].text = "未装备武器";
			} else {
				gun2 [0].text = "No Weapon";
			}

			gun2 [1].text = "0";
			gun2 [2].text = "0";
			gun2 [3].text = string.Empty;
			gunpic2.gameObject.SetActive (false);

			for (int i=0; i<5; i++) {
				gunstars2[i].SetActive(false);
			}
		}
		XSZD.cando = true;
	}

	public static int NowGunID = 0;
	/// <summary>
	/// 装备枪按钮监听事件
	/// </summary>
	/// <param name="location">Location.</param>
	void ZhuFuGun (int location)
	{
		// Records which location the chosen gun will go into. HadEuipGun reads it later.
		skill_location = location;
		UserGunList.SetActive (true);
		GameObject g;

		// Every owned gun gets an item, including guns that are already equipped. Each item
		// receives its key through GetMes.
		foreach(int i in ConfigOfGunBase.UserGunType.Keys)
		{
			g = Instantiate (item) as GameObject;
			g.transform.parent = grid.transform;
			// Position and scale are reset after parenting so each item sits at the grid's scale
			// before Reposition lays them out.
			g.transform.localPosition = new Vector3(0,0,0);
			g.transform.localScale = new Vector3(1,1,1);
			g.SetActive(true);
			
			g.SendMessage("GetMes",i);
		}
		
		grid.Reposition ();
		grid.transform.parent.GetComponent<UIScrollView> ().ResetPosition ();

		XSZD.cando = true;
	}

	public GameObject UserGunList;
	/// <summary>
	/// 改变槽位 是否确定选择枪
	/// </summary>
	/// <param name="T">If set to <c>true</c> t.</param>
	void HadEuipGun (bool T)
	{
		// When T is false, nothing changes and the list just closes.
		if (T) {
			switch (skill_location) {
			case 1:
				// The gun that was in this location is set to 0, so after ShowGun only the new gun
				// holds the location.
				if(zhushouID != 0)
				{
					ConfigOfGunBase.UserGunType[zhushouID].location = 0;
				}
				ConfigOfGunBase.UserGunType[NowGunID].location = 1;
				break;

			case 2:
				if(fushouID != 0)
				{
					ConfigOfGunBase.UserGunType[fushouID].location = 0;
				}
				ConfigOfGunBase.UserGunType[NowGunID].location = 2;
				break;

			default:
				break;

			}
		}
		
		CloseGunList ();
	}
	
	/// <summary>
	/// 关闭枪列表
	/// </summary>
	void CloseGunList ()
	{
		UserGunList.SetActive (false);
		
		ShowGun ();
		
		// ShowGun has already redrawn the guns. Destroy takes effect at the end of the frame, so
		// enumerating the children while destroying them still reaches them all.
		foreach (Transform g in grid.transform) {
			Destroy (g.gameObject);
		}
	}

	public void ShowMes ()
	{
		// Slot keys start at 1, so slot i uses array index i-1. Slot 1 goes in index 0.
		foreach(int i in SlotStatue.SList.Keys)
		{
			if(SlotStatue.SList[i].isUnlock == 1)
			{//解锁 已经有技能
				if(SlotStatue.SList[i].skillId != 0)
				{
					// Skills 15 and 16 show an infinity sign instead of their count.
					if(SlotStatue.SList[i].skillId == 15 || SlotStatue.SList[i].skillId == 16)
					{
						skill_count[i-1].text = "∞";
					}else{
						skill_count[i-1].text = SlotStatue.SList[i].count.ToString();
					}

					skill_name[i-1].text = SkillList.SkillsDic[SlotStatue.SList[i].skillId].name;
					skill_pic[i-1].gameObject.SetActive(true);
					skill_pic[i-1].mainTexture = Resources.Load("Skills/" + SlotStatue.SList[i].skillId) as Texture2D;
					skill_lock[i-1].SetActive(false);
				}else{
					skill_count[i-1].text = "0";
					if (Localization.language == "中文") {
						skill_name [i - 1].text = "未装备";
					} else {
						skill_name [i - 1].text = "null";
					}
					skill_pic[i-1].gameObject.SetActive(false);
					skill_lock[i-1].SetActive(false);
				}
				
			}else{//未解锁 未随机技能卡
				skill_count[i-1].text = "0";
				if (Localization.language == "中文") {
					skill_name [i - 1].text = "未解锁";
				} else {
					skill_name [i - 1].text = "Locked";
				}
				
				skill_pic[i-1].gameObject.SetActive(false);
				skill_lock[i-1].SetActive(true);
			}
		}
		XSZD.cando = true;
	}
	
	public static int skill_location = 0;
	/// <summary>
	/// 监听技能槽的事件
	/// </summary>
	/// <param name="location">Location.</param>
	void SkillEvent(int location)
	{
		// Clicks on a locked slot are ignored, and no request is sent.
		if(SlotStatue.SList[location].isUnlock == 0) return;

		SocketSend.SendMSG_61 (UserBo.ub.userId);

		// The coroutine is given this object and the name of HadSkillList, which opens the skill
		// panel only when passed true.
		StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject,"HadSkillList"));
		skill_location = location;
	}
	
	/// <summary>
	/// When T is true, the skill panel is shown and then told through SendMessage to show its list.
	/// </summary>
	void HadSkillList (bool T)
	{
		if(T)
		{
			SkillPanel.SetActive(true);
			SkillPanel.SendMessage("HadGetSkillList");
		}
	}

	void CloseGift()
	{
		skillGift.SetActive(false);
	}
}
