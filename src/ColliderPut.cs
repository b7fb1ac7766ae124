/*
 * Controls one building on the grid map as it is placed, moved, built, upgraded, sped up or sold.
 * Touch events from the UI (OnPress, OnDrag, OnClick) move the object through the BuildTheMap
 * grid. The grid reports canBuild and keeps saveVec, the last cell tested, and the pics are tinted
 * green or red to match. Confirming, upgrading, speeding or selling sends a socket message, then
 * starts ShuJuQingQiu.QingQiu with this object and the name of a handler here that takes a bool
 * result. Build and upgrade countdowns run in the TimeShow coroutine through the shared TimeCunt
 * and oldTime fields, and BigenState restores a saved building from HadBuildList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ColliderPut : MonoBehaviour
{
	/// <summary>
	/// Chooses which cell kinds OnDrag lets the building move onto, and whether HadDone starts a
	/// countdown or marks the building as built at once.
	/// </summary>
	public ColliderPut.Type_ buildType;

	public TweenColor image;

	public GameObject[] BuildingImage;

	public CreatBuilding CB;

	/// <summary>
	/// Key into BuildList. BigenState and TimeShow build it as buildId followed by the level, so
	/// buildId 8003 at level 2 gives "80032".
	/// </summary>
	public string key;

	public string _name;

	public int ID;

	public GameObject LvShow;

	/// <summary>
	/// One-based level. BuildingImage[nowLV - 1] is the only level image shown.
	/// </summary>
	public int nowLV;

	/// <summary>
	/// False while a new building has not been placed yet or is still under construction. TimeShow
	/// or HadSpeedBuild sets it to true.
	/// </summary>
	public bool hadbuild;

	public bool isUpdating;

	private BoxCollider bcollider;

	public static int needGold = 0;

	public UITexture MM_Logo;

	public GameObject directionObj;

	public GameObject suerObj;

	public GameObject timeObj;

	private List<GameObject> obj = new List<GameObject>();

	/// <summary>
	/// Last committed local position. CancelSelect returns the building here when the current spot
	/// is invalid, and OnPress compares against it to detect a real move.
	/// </summary>
	private Vector3 oldpoint;

	public bool canmove = true;

	public Vector2 nowVec;

	public AudioSource s_bt1;

	public AudioSource s_cancel;

	public AudioSource s_set;

	public AudioSource s_big_cancel;

	/// <summary>
	/// Selection state: 0 means idle, 1 means the menu is shown, and 2 means the building is in
	/// move mode, where the next click commits or rejects the spot.
	/// </summary>
	[HideInInspector]
	public int clickStep = 0;

	public UITexture[] pics;

	public BuildTheMap btm;

	public Vector2 占格数;

	public UILabel TimeTxt;

	public UISprite timeScal;

	public Texture2D[] buildingIcons;

	/// <summary>
	/// Seconds left on the running countdown. oldTime holds its starting value, and TimeShow uses
	/// the two to compute progress.
	/// </summary>
	public int TimeCunt;

	private int oldTime;

	private UITexture imageIcon;

	/// <summary>
	/// Set to 1 by UpBuild and to 2 for a new build. TimeShow applies a level-up only when the
	/// value is 1.
	/// </summary>
	private int upType = 0;

	private void Awake()
	{
		this.bcollider = base.transform.GetComponent<BoxCollider>();
		this.imageIcon = this.image.GetComponent<UITexture>();
		this.oldpoint = base.transform.localPosition;
		// A new movable building starts in placement mode: its collider centre is pulled to z -10
		// and the direction arrows are shown. Every path that settles the building puts the centre
		// back at 10.
		if (!this.hadbuild && this.canmove)
		{
			this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, -10f);
			this.directionObj.SetActive(true);
		}
	}

	/// <summary>
	/// Tests the stored nowVec against cell kinds 1 and 2, which are the same kinds OnDrag uses for
	/// the first Type_, and records that cell as saveVec. Setting clickStep to 2 makes the next
	/// OnClick commit or reject the spot.
	/// </summary>
	private void GetMes(string key_)
	{
		this.key = key_;
		this._name = BuildList.BList[key_].name;
		this.CB.LmCamera.SetActive(true);
		this.btm.ChageCanBuild((int)this.nowVec.x, (int)this.nowVec.y, new List<int>
		{
			1,
			2
		}, this.占格数);
		this.btm.saveVec = this.nowVec;
		this.clickStep = 2;
		// Each tint branch runs only when pics[0] is not already that colour, so the red blinking
		// tween is not restarted on every call.
		if (this.btm.canBuild && this.pics[0].color != Color.green)
		{
			for (int i = 0; i < this.pics.Length; i++)
			{
				this.pics[i].color = Color.green;
				this.pics[i].transform.GetComponent<TweenAlpha>().enabled = false;
				this.pics[i].alpha = 1f;
			}
		}
		else if (!this.btm.canBuild && this.pics[0].color != Color.red)
		{
			for (int j = 0; j < this.pics.Length; j++)
			{
				this.pics[j].color = Color.red;
				this.pics[j].transform.GetComponent<TweenAlpha>().enabled = true;
			}
		}
	}

	private void OnPress(bool T)
	{
		if (this.canmove)
		{
			if (T)
			{
				// Stores the offset between the pointer's world point and the object, presumably
				// for the grid's drag code. A placed building also frees its own cells so it does
				// not collide with itself while dragged.
				this.btm.dic_point = Camera.main.ScreenToWorldPoint(Input.mousePosition) - base.transform.position;
				if (this.hadbuild)
				{
					this.btm.DeletBuild(this.占格数, this.nowVec);
				}
			}
			else if (this.btm.canBuild)
			{
				// On release over a valid spot, the last tested cell becomes the committed
				// position and is reserved at once.
				this.nowVec = this.btm.saveVec;
				this.btm.SaveBuild(this.占格数, this.nowVec);
				if (this.hadbuild)
				{
					// A move message is sent only if the building actually changed position, and
					// only for buildLv 1 to 5. A new building instead waits for the confirm
					// button.
					if (this.oldpoint != base.transform.localPosition)
					{
						this.oldpoint = base.transform.localPosition;
						switch (CreatBuilding.buildLv)
						{
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
							SocketSend.SendMSG_122(UserBo.ub.userId, this.ID, (int)this.nowVec.x, (int)this.nowVec.y);
							break;
						}
						base.StartCoroutine(ShuJuQingQiu.QingQiu(null, string.Empty));
					}
				}
				else
				{
					this.suerObj.SetActive(true);
				}
			}
			else
			{
				this.suerObj.SetActive(false);
			}
		}
		// Camera dragging is turned back on for every press and release. OnDrag turns it off
		// during move mode.
		CameraRect.UserDrag = true;
	}

	/// <summary>
	/// Leaves move mode. The building returns to oldpoint if the current spot is invalid. A new,
	/// unconfirmed building is freed from the grid and destroyed; any other building has its cells
	/// re-saved at nowVec and is locked.
	/// </summary>
	public void CancelSelect()
	{
		this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, 10f);
		this.directionObj.SetActive(false);
		this.suerObj.SetActive(false);
		if (!this.btm.canBuild)
		{
			base.transform.localPosition = this.oldpoint;
		}
		base.transform.GetComponent<UIDragObject>().target = null;
		for (int i = 0; i < this.pics.Length; i++)
		{
			this.pics[i].transform.GetComponent<TweenAlpha>().enabled = false;
			this.pics[i].color = new Color(0.3f, 0.65f, 0.8f, 1f);
			this.pics[i].alpha = 1f;
		}
		this.CB.LmCamera.SetActive(false);
		this.clickStep = 0;
		CameraRect.UserDrag = true;
		if (!this.hadbuild && this.canmove)
		{
			this.btm.DeletBuild(this.占格数, this.nowVec);
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			this.btm.SaveBuild(this.占格数, this.nowVec);
			this.canmove = false;
		}
	}

	/// <summary>
	/// _do 1 confirms and 0 cancels. Any other value skips both branches but still runs the shared
	/// cleanup at the end.
	/// </summary>
	public void SuerBuild(int _do)
	{
		if (_do != 0)
		{
			if (_do == 1)
			{
				this.s_set.Play();
				this.nowVec = this.btm.saveVec;
				if (!this.hadbuild)
				{
					// The coordinates sent depend on buildLv. For example, with buildLv 31 and
					// nowVec (20, 20) the message carries (12, 13).
					switch (CreatBuilding.buildLv)
					{
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
						SocketSend.SendMSG_121(UserBo.ub.userId, BuildList.BList[key].buildId, (int)this.nowVec.x, (int)this.nowVec.y);
						break;
					case 21:
						SocketSend.SendMSG_121(UserBo.ub.userId, BuildList.BList[key].buildId, (int)this.nowVec.x - 2, (int)this.nowVec.y - 2);
						break;
					case 31:
						SocketSend.SendMSG_121(UserBo.ub.userId, BuildList.BList[key].buildId, (int)this.nowVec.x - 8, (int)this.nowVec.y - 7);
						break;
					case 41:
						SocketSend.SendMSG_121(UserBo.ub.userId, BuildList.BList[key].buildId, (int)this.nowVec.x - 13, (int)this.nowVec.y - 12);
						break;
					case 51:
						SocketSend.SendMSG_121(UserBo.ub.userId, BuildList.BList[key].buildId, (int)this.nowVec.x - 18, (int)this.nowVec.y - 17);
						break;
					}
					this.upType = 2;
					// The result arrives in HadDone. upType 2 keeps TimeShow from treating the
					// finished countdown as an upgrade.
					base.StartCoroutine(ShuJuQingQiu.QingQiu(base.gameObject, "HadDone"));
				}
				this.CB.oldObj = null;
				this.directionObj.SetActive(false);
				this.suerObj.SetActive(false);
				this.canmove = false;
				this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, 10f);
				this.oldpoint = base.transform.localPosition;
				this.btm.SaveBuild(this.占格数, this.nowVec);
			}
		}
		else
		{
			this.s_cancel.Play();
			if (this.hadbuild)
			{
				this.CancelSelect();
				this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, 10f);
			}
			else
			{
				this.btm.DeletBuild(this.占格数, this.nowVec);
				// Object.Destroy takes effect only after the current frame, so the cleanup below
				// still runs on this object.
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		this.CB.LmCamera.SetActive(false);
		this.CB.selectObj = null;
		this.CB.CloseButton();
		base.transform.GetComponent<UIDragObject>().target = null;
		for (int i = 0; i < this.pics.Length; i++)
		{
			this.pics[i].color = new Color(0.3f, 0.65f, 0.8f, 1f);
		}
	}

	/// <summary>
	/// On success, the server-assigned ID is taken from CreatBuilding.ID. A building of the first
	/// Type_ starts its construction countdown from updateTime and increments one of four counters
	/// chosen by buildId. The other types are marked as built immediately.
	/// </summary>
	private void HadDone(bool T)
	{
		if (T)
		{
			this.ID = CreatBuilding.ID;
			if (this.buildType == ColliderPut.Type_.主建筑)
			{
				this.TimeCunt = BuildList.BList[this.key].updateTime;
				this.oldTime = this.TimeCunt;
				base.StartCoroutine("TimeShow");
				this.imageIcon.mainTexture = this.buildingIcons[0];
				switch (BuildList.BList[this.key].buildId)
				{
				case 8001:
					CreatBuilding.dbyCount++;
					break;
				case 8002:
					CreatBuilding.haremCount++;
					break;
				case 8003:
					CreatBuilding.ckCount++;
					break;
				case 8004:
					CreatBuilding.bgcCount++;
					break;
				}
			}
			else
			{
				if (this.buildType == ColliderPut.Type_.修饰建筑 || this.buildType == ColliderPut.Type_.车)
				{
					this.hadbuild = true;
				}
			}
			XSZD.cando = true;
		}
		else if (Localization.language == "中文")
		{
			PopupPanel.Ask(null, string.Empty, "网络连接失败，是否重新连接？");
		}
		else
		{
			PopupPanel.Ask(null, string.Empty, "Connect failed，ReConnect？");
		}
	}

	private void OnClick()
	{
		if (this.hadbuild)
		{
			if (this.isUpdating)
			{
				this.CB.ShowButton("正在升级", base.gameObject);
			}
			else
			{
				switch (this.clickStep)
				{
				case 0:
					// The menu is keyed by the first four characters of key, which is the buildId
					// part; for example, "80032" gives "8003".
					this.CB.ShowButton(this.key.Substring(0, 4), base.gameObject);
					this.clickStep++;
					break;
				case 1:

						this.s_bt1.Play();
						this.canmove = true;
						this.CB.ShowButton(this.key.Substring(0, 4), base.gameObject);
						base.transform.GetComponent<UIDragObject>().target = base.transform;
						this.CB.LmCamera.SetActive(true);
						this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, -10f);
						this.directionObj.SetActive(true);
						// Enters move mode. The building's cells are freed, and canBuild is forced
						// to true so that a click without any drag still counts as a valid spot.
						this.btm.DeletBuild(this.占格数, this.nowVec);
						this.btm.canBuild = true;
						this.clickStep++;
						break;
					
				case 2:
					// A valid spot is committed and the building is locked. An invalid one only
					// plays the cancel sound and stays at step 2.
					if (this.btm.canBuild)
					{
						this.CB.LmCamera.SetActive(false);
						this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, 10f);
						this.canmove = false;
						this.directionObj.SetActive(false);
						this.CB.CloseButton();
						base.transform.GetComponent<UIDragObject>().target = null;
						this.suerObj.SetActive(false);
						this.btm.SaveBuild(this.占格数, this.nowVec);
						this.clickStep = 0;
						this.s_set.Play();
						break;
					}
					else
					{
						this.s_cancel.Play();
						break;
					}
				}
			}
		}
		else if (!this.canmove)
		{
			this.CB.ShowButton("正在锻造", base.gameObject);
		}
	}

	private void OnDrag()
	{
		// In move mode, dragging moves the building instead of the camera. OnPress turns camera
		// dragging back on.
		if (this.clickStep == 2)
		{
			CameraRect.UserDrag = false;
		}
		if (this.canmove)
		{
			this.suerObj.SetActive(false);
			switch (this.buildType)
			{
			case ColliderPut.Type_.主建筑:
                    this.btm.OnDragMove(new List<int>
                    {
                        1,
                        2
                    }, this.占格数, base.transform);
				break;
			case ColliderPut.Type_.车:
				this.btm.OnDragMove(new List<int>
				{
					3
				}, this.占格数, base.transform);
				break;
			case ColliderPut.Type_.修饰建筑:
				this.btm.OnDragMove(new List<int>
				{
					1,
					4
				}, this.占格数, base.transform);
				break;
			}
			// The tint logic is the same as in GetMes: green means the spot is valid, and red
			// blinking means it is not.
			if (this.pics[0] != null)
			{
				if (this.btm.canBuild && this.pics[0].color != Color.green)
				{
					for (int i = 0; i < this.pics.Length; i++)
					{
						this.pics[i].color = Color.green;
						this.pics[i].transform.GetComponent<TweenAlpha>().enabled = false;
						this.pics[i].alpha = 1f;
					}
				}
				else if (!this.btm.canBuild && this.pics[0].color != Color.red)
				{
					for (int j = 0; j < this.pics.Length; j++)
					{
						this.pics[j].color = Color.red;
						this.pics[j].transform.GetComponent<TweenAlpha>().enabled = true;
					}
				}
			}
		}
	}

	private IEnumerator TimeShow()
	{
		this.timeObj.SetActive(true);
		while (this.TimeCunt > 0)
		{
			this.TimeTxt.text = ConventTime.ConTime(this.TimeCunt);
			// The bar fills as time runs out. With oldTime 100 and TimeCunt 40, the scale is 1 -
			// 0.4 = 0.6. The loop runs only while TimeCunt > 0, and oldTime is set equal to
			// TimeCunt when each countdown starts, so the divisor is not zero.
			this.timeScal.transform.localScale = new Vector3(1f - (float)this.TimeCunt / this.oldTime, 1f, 1f);
			if (!this.hadbuild)
			{
				// During construction, icon 1 shows for progress between 0.3 and 0.6, and icon 2
				// for progress between 0.6 and 0.98. Progress of exactly 0.6 keeps the current
				// icon.
				if (this.timeScal.transform.localScale.x > 0.3f && this.timeScal.transform.localScale.x < 0.6f)
				{
					this.imageIcon.mainTexture = this.buildingIcons[1];
				}
				else if (this.timeScal.transform.localScale.x > 0.6f)
				{
					if (this.timeScal.transform.localScale.x < 0.98f)
					{
						this.imageIcon.mainTexture = this.buildingIcons[2];
					}
				}
			}
			yield return new WaitForSeconds(1f);
			// HadSpeedBuild sets TimeCunt to 0, which ends the loop after the current one-second
			// wait.
			this.TimeCunt--;
		}
			this.timeObj.SetActive(false);
			this.isUpdating = false;
			if (!this.hadbuild)
			{
				this.imageIcon.mainTexture = this.buildingIcons[3];
				this.hadbuild = true;
			}
			else if (this.upType == 1)
			{
			// Finishing an upgrade to buildId 8001 raises the global buildLv and reloads the map
			// through the Loading scene. Other buildings raise their own level in HadBuildList
			// instead.
			if (BuildList.BList[this.key].buildId == 8001)
			{
				CreatBuilding.buildLv++;
				Loading.SceneName = "map";
				Application.LoadLevel("Loading");
			}
			else
			{
				for (int i = 0; i < HadBuildList.HList.Count; i++)
				{
					if (HadBuildList.HList[i].id == this.ID)
					{
						HadBuildList.HList[i].buildLv++;
						this.nowLV = HadBuildList.HList[i].buildLv;
						// key is rebuilt from the new level, so later lookups in UpBuild and
						// HadUped use the new level's data.
						this.key = HadBuildList.HList[i].buildId + "" + HadBuildList.HList[i].buildLv;
						Debug.Log(string.Concat(new object[]
						{
							"lx_upID",
							HadBuildList.HList[i].buildId,
							"nowlv",
							HadBuildList.HList[i].buildLv
						}));
						break;
					}
				}
				for (int j = 0; j < this.BuildingImage.Length; j++)
				{
					if (j + 1 == this.nowLV)
					{
						this.BuildingImage[j].SetActive(true);
					}
					else
					{
						this.BuildingImage[j].SetActive(false);
					}
				}
				if (BuildList.BList[this.key].buildId == 8004)
				{
					CreatBuilding.jxkLv++;
				}
				this.CB.ShowBuildHadUp();
			}
		}
		// If this building's menu is open, it is closed so that it no longer shows a timer that
		// has finished.
		if (this.CB.selectObj == base.gameObject)
		{
			this.CB.CloseButton();
		}
	}

	private void ReLoadMap(bool T)
	{
		if (T)
		{
			Loading.SceneName = "map";
			Application.LoadLevel("Loading");
		}
	}

	private void CancelBuild()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void SpeedBuild()
	{
		// The result arrives in HadSpeedBuild.
		SocketSend.SendMSG_125(UserBo.ub.userId, this.ID, 2);
		base.StartCoroutine(ShuJuQingQiu.QingQiu(base.gameObject, "HadSpeedBuild"));
	}

	private void HadSpeedBuild(bool T)
	{
		if (T)
		{
			// Zeroes the saved build and upgrade times, so BigenState will not restart a countdown
			// for this building.
			this.TimeCunt = 0;
			for (int i = 0; i < HadBuildList.HList.Count; i++)
			{
				if (HadBuildList.HList[i].id == this.ID)
				{
					HadBuildList.HList[i].buildTime = 0;
					HadBuildList.HList[i].updateTime = 0;
					break;
				}
			}
			if (this.isUpdating)
			{
				this.isUpdating = false;
			}
			if (!this.hadbuild)
			{
				this.imageIcon.mainTexture = this.buildingIcons[3];
				this.hadbuild = true;
			}
			XSZD.cando = true;
		}
	}

	private void UpBuild()
	{
		// Buildings other than 8001 cannot go above the global buildLv. For example, with buildLv
		// 3 and nowLV 3 only the popup is shown, and no request is sent.
		if (this.nowLV >= CreatBuilding.buildLv && BuildList.BList[this.key].buildId != 8001)
		{
			if (Localization.language == "中文")
			{
				PopupPanel.Ask(null, string.Empty, "升级大本营提升其他建筑等级上限");
			}
			else
			{
				PopupPanel.Ask(null, string.Empty, "Upgrades base increased other building level cap");
			}
		}
		else
		{
			SocketSend.SendMSG_124(UserBo.ub.userId, this.ID);
			this.upType = 1;
			base.StartCoroutine(ShuJuQingQiu.QingQiu(base.gameObject, "HadUped"));
		}
	}

	private void HadUped(bool T)
	{
		if (T)
		{
			// The duration comes from the next level's entry. For buildId 8003 at nowLV 2, the key
			// looked up is "80033".
			this.TimeCunt = BuildList.BList[BuildList.BList[this.key].buildId + "" + (this.nowLV + 1)].updateTime;
			this.isUpdating = true;
			// CancelSelect leaves move mode and re-saves the cells before the countdown starts.
			// oldTime is set after TimeCunt so the progress ratio starts at 0.
			this.CancelSelect();
			this.oldTime = this.TimeCunt;
			base.StartCoroutine("TimeShow");
			XSZD.cando = true;
		}
	}

	private void CancelUp()
	{
		this.TimeCunt = 0;
		this.isUpdating = false;
		this.upType = 0;
		// hadbuild and isUpdating are passed as 0 or 1 flags, along with the committed grid
		// position.
		SaveData.SaveDataNow(this.ID, this._name, this.TimeCunt, (!this.hadbuild) ? 0 : 1, (!this.isUpdating) ? 0 : 1, this.nowVec.x, this.nowVec.y, 0f);
	}

	private void SellBuild()
	{
		SocketSend.SendMSG_123(UserBo.ub.userId, this.ID);
		base.StartCoroutine(ShuJuQingQiu.QingQiu(base.gameObject, "HadSellBuild"));
	}

	private void HadSellBuild(bool T)
	{
		if (T)
		{
			// The cells are freed before the object is destroyed so that the grid can accept new
			// buildings there.
			this.btm.DeletBuild(this.占格数, this.nowVec);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Restores a building from the HadBuildList entry whose id matches: level, key, construction
	/// or upgrade countdown, and grid position from longitude and latitude. It then settles the
	/// building and reserves its cells.
	/// </summary>
	private void BigenState(int id_)
	{
		this.ID = id_;
		for (int i = 0; i < HadBuildList.HList.Count; i++)
		{
			if (HadBuildList.HList[i].id == id_)
			{
				this.nowLV = HadBuildList.HList[i].buildLv;
				if (HadBuildList.HList[i].value > 0 && HadBuildList.HList[i].buildId == 8002)
				{
					Debug.Log("有妹子！！！！");
					if (this.MM_Logo != null)
					{
						this.MM_Logo.gameObject.SetActive(true);
						// The texture path is "mmLogo/mm_logo" followed by the entry's value, so
						// value 2 loads "mmLogo/mm_logo2".
						this.MM_Logo.mainTexture = (Resources.Load("mmLogo/mm_logo" + HadBuildList.HList[i].value) as Texture2D);
					}
				}
				this.key = HadBuildList.HList[i].buildId + "" + HadBuildList.HList[i].buildLv;
				if (HadBuildList.HList[i].buildTime > 0)
				{
					this.imageIcon.mainTexture = this.buildingIcons[0];
					this.hadbuild = false;
					this.TimeCunt = HadBuildList.HList[i].buildTime;
					this.oldTime = this.TimeCunt;
					base.StartCoroutine("TimeShow");
				}
				else
				{
					this.hadbuild = true;
				}
				if (HadBuildList.HList[i].updateTime <= 0)
				{
					this.isUpdating = false;
				}
				else
				{
					this.TimeCunt = HadBuildList.HList[i].updateTime;
					this.oldTime = this.TimeCunt;
					base.StartCoroutine("TimeShow");
					this.isUpdating = true;
				}
				this.btm.saveVec = new Vector2(HadBuildList.HList[i].longitude, HadBuildList.HList[i].latitude);
				break;
			}
		}
		this._name = BuildList.BList[this.key].name;
		this.canmove = false;
		this.directionObj.SetActive(false);
		this.bcollider.center = new Vector3(this.bcollider.center.x, this.bcollider.center.y, 10f);
		this.oldpoint = base.transform.localPosition;
		base.transform.GetComponent<UIDragObject>().target = null;
		this.OnDrag();
		this.nowVec = this.btm.saveVec;
		// nowVec comes from the restored saveVec, so the cells reserved here match the saved
		// longitude and latitude.
		this.btm.SaveBuild(this.占格数, this.nowVec);
		for (int j = 0; j < this.pics.Length; j++)
		{
			this.pics[j].color = new Color(0.3f, 0.65f, 0.8f, 1f);
		}
		// Only the first Type_ has level images. The image at index nowLV - 1 is shown and all
		// others are hidden.
		if (this.buildType == ColliderPut.Type_.主建筑)
		{
			for (int k = 0; k < this.BuildingImage.Length; k++)
			{
				if (this.nowLV == k + 1)
				{
					this.BuildingImage[k].SetActive(true);
				}
				else
				{
					this.BuildingImage[k].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Each value selects the cell-kind list that OnDrag passes to OnDragMove.
	/// </summary>
	public enum Type_
	{
		主建筑,
		车,
		修饰建筑
	}
}
