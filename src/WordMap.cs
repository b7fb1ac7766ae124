/*
 * Drives the territory world map. Start builds one hidden mapItem tile per TerritoryDic entry,
 * laid out in hexagonal rings. The ShowCube, ShowItem, CloseItem, UpItem, GoinGame and BackPvP
 * handlers then respond to UI messages. Into zooms in on the tile for nowID, reveals the player's
 * tiles and their neighbours, and widens the drag bounds. Update pans Cpoint while zoomed in and
 * no panel is open. The detail panels read the static Ter, filled after the 605/606 requests. The
 * TimeShow coroutine ticks their three countdowns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;



public class WordMap : MonoBehaviour
{
	/// <summary>
	/// 地图的数据
	/// </summary>
	private float x = 5.94f;
	private float y = 6.93f;
	private float z = 3;

	//生成回合
	private float Round = 1;
	private float OldRound = 1;
	public Transform MyPanel;
	public Camera mapCam;
	public GameObject cubeitem;
	public Transform cubes;
	//生成队列
	private List<mapItem> OBJ = new List<mapItem>();
	public GameObject All;
	public TweenPosition map;
	public TweenPosition camerap;
	public Transform Cpoint;
	public GameObject mapobjs;
	// 一种复杂的坐标
	private Vector3 addpoint;
	// 获取坐标时的存储
	private Vector3 vx;
	/// <summary>
	/// Running x and z offsets of the next tile within the current ring.
	/// </summary>
	private float temp1;
	private float temp2;
	/// 估计值
	private float stack;
	/// <summary>
	/// 点击某地的ID
	/// </summary>
	public static int nowID;
	private mapItem nowItem;
	private Vector2 oldpoint;
	private Vector2 pointto;
	//运动速度
	public float moveSpeed = 0.2f;
	//运动范围
	private Vector4 rect;
	/// <summary>
	/// True while zoomed into the map; it gates dragging in Update and decides what BackPvP does.
	/// </summary>
	private bool nowmap;
	//按钮组
	public GameObject JINGGONG
		, XIUZHENG
		, LEVELUP
		, close
		, backbutton;
	private int ID;
	/// <summary>
	/// Level queue id of the selected territory, used by GoinGame to index GameInfo.DicGameInfo.
	/// </summary>
	private int queueID;
	//显示领地数据
	public static TerritoryInfo Ter;
	public UILabel _jg_name;
	public UILabel _jg_username;
	public UILabel _jg_dec;
	public UILabel _jg_rewarddec;
	public UILabel _xz_name, _xz_statue, _xz_lasttime, _xz_level, _xz_rewarddec, _xz_needTime;
	public UILabel _up_name, _up_level, _up_num, _up_time, _up_gold;
	public GameObject mesShow;

	/// <summary>
	/// Countdowns in seconds for the rest-remaining, upgrade-time and reward-time labels. TimeShow
	/// stops lowering each one once it falls below 0.
	/// </summary>
	int mytime_cunt = 0, time_cunt = 0, rewordTime_cunt = 0;

	private static Dictionary<string, int> gm;
	/// <summary>
	/// 初始化
	/// </summary>
	private IEnumerator Start()
	{
		int i = 0;
		// Tile placement follows the order in which TerritoryDic yields its keys. The first key
		// gets fixed world coordinates, not an offset from cubes.
		foreach (int key in TerritoryInfo.TerritoryDic.Keys)
		{

			GameObject _CubeItem;
			if (i == 0)
			{

				_CubeItem = Instantiate(cubeitem, new Vector3(5.9f, cubes.position.y - 20f, 9.7f), Quaternion.identity) as GameObject;
			}
			else
			{
				// In ring 1, i = 1 and 2 step up-right, i = 3 steps 2x right, i = 4 and 5 step
				// down, and i = 6 steps 2x left. At i = 7, i - stack is 7, which fails every test,
				// so ring 2 starts. Example: i = 1 gives temp1 5.94 and temp2 12.93. The tile
				// lands at cubes.x - 11.88 + 5.94 = cubes.x - 5.94, with z at cubes.z + 12.93.
				if (i - stack < Round + 2)
				{

					temp1 += x;
					temp2 += y + z;
				}
				else if (i - stack <= Round * 2 + 1)
				{

					temp1 += 2 * x;
				}
				else if (i - stack < Round * 3 + 1)
				{

					temp1 += x;
					temp2 -= y + z;
				}
				else if (i - stack == Round * 3 + 1)
				{

					temp1 += x;
					temp2 -= y + z;
				}
				else if (i - stack < Round * 4 + 2)
				{

					temp1 += -x;
					temp2 -= y + z;
				}
				else if (i - stack <= Round * 5 + 1)
				{

					temp1 += -2 * x;
				}
				else if (i - stack < Round * 6 + 1)
				{

					temp1 += -x;
					temp2 += y + z;
				}
				else
				{
					// Starting a new ring resets the offsets to its first slot. The tile for this
					// i is placed there using the new Round.
					stack += 6 * Round;
					Round++;
					temp1 = x;
					temp2 = y + z;
				}
				vx = new Vector3(cubes.position.x - 2 * x * Round + temp1, cubes.position.y - 20f, cubes.position.z + temp2);
				_CubeItem = Instantiate(cubeitem, vx, Quaternion.identity) as GameObject;
			}
			_CubeItem.transform.parent = cubes;
			// The tile is activated before MapMes, and MapMes hides it again. Into re-shows only
			// owned tiles and their neighbours.
			_CubeItem.SetActive(true);
			_CubeItem.name = "item" + i;
			_CubeItem.SendMessage("MapMes", TerritoryInfo.TerritoryDic[key].id);
			//物体队列
			OBJ.Add(_CubeItem.GetComponent<mapItem>());

			i++;
		}

		yield return new WaitForSeconds(0.1f);

	}

	void OnEnable()
	{
		mapobjs.SetActive(true);
		StartCoroutine("TimeShow");
	}
	void Update()
	{
		if (nowmap)
		{
			if (!close.activeInHierarchy)
			{
				// Resetting the anchor on press and release keeps the first drag frame from
				// jumping by the distance moved since the last drag.
				if (Input.GetButtonDown("Fire1")||Input.GetButtonUp("Fire1"))
				{
					oldpoint = Input.mousePosition;
				}
				if (Input.GetButton("Fire1"))
				{
					// Screen movement becomes map movement: moveSpeed 0.2 turns a 50-pixel
					// horizontal drag into 10 units on x. Screen y drives local z.
					pointto = new Vector2((Input.mousePosition.x - oldpoint.x), (Input.mousePosition.y - oldpoint.y)) * moveSpeed;
					// Movement is dropped only on an axis already past rect plus its margin (10
					// units, or 40 on the far z side), and only in the outward direction. Dragging
					// back inward is still allowed.
					if (Cpoint.localPosition.x < rect.x - 10 && pointto.x < 0)
					{
						pointto = new Vector2(0, pointto.y);
					}
					else if (Cpoint.localPosition.x > rect.y + 10 && pointto.x > 0)
					{
						pointto = new Vector2(0, pointto.y);
					}
					if (Cpoint.localPosition.z < rect.z + 10 && pointto.y < 0)
					{
						pointto = new Vector2(pointto.x, 0);
					}
					else if (Cpoint.localPosition.z > rect.w + 40 && pointto.y > 0)
					{
						pointto = new Vector2(pointto.x, 0);
					}
					Cpoint.localPosition = new Vector3(pointto.x + Cpoint.localPosition.x
						, 0, pointto.y + Cpoint.localPosition.z);
					oldpoint = Input.mousePosition;
				}
			}
			
		}
	}
	/// <summary>
	/// 添加按钮移动
	/// </summary>
	/// <param name="inorout"></param>
	private void ShowCube(string inorout)
	{
		// The argument is the text "true" or "false", because it arrives by message, not as a
		// bool.
		if (inorout == "true")
		{
			StartCoroutine("Into");
		}
		else
		{
			StartCoroutine("Outto");
		}
	}
	//延时进入
	private IEnumerator Into()
	{
		float dis = 0;
		for (int i = 0; i < OBJ.Count; i++)
		{
			if (OBJ[i].ID == nowID)
			{
				Debug.Log("当前位置ID：" + nowID);
				// Centres the camera rig on the clicked tile before the zoom tween plays.
				camerap.transform.parent.localPosition = new Vector3(OBJ[i].transform.localPosition.x, 0, OBJ[i].transform.localPosition.z);
				break;
			}
		}
		map.Play(true);
		// Dragging is enabled only after the map tween has had 1.3 s to run.
		yield return new WaitForSeconds(1.3f);
		nowmap = true;
		camerap.Play(true);
		//重新排列需要显示的区域
		foreach (int key in TerritoryInfo.UserTerritory.Keys)
		{
			for (int k = 0; k < OBJ.Count; k++)
			{
				if (TerritoryInfo.UserTerritory[key].id == OBJ[k].ID)
				{
					for (int j = 0; j < OBJ.Count; j++)
					{
						if (k != j)
						{
							dis = Vector2.Distance(new Vector2(OBJ[k].transform.position.x, OBJ[k].transform.position.z), new Vector2(OBJ[j].transform.position.x, OBJ[j].transform.position.z));
							// Every tile within 15 units on the XZ plane counts as a neighbour. It
							// goes into the owned tile's obj list, which mapItem.ItemAnim raises
							// when the status is 5. The tile is also snapped to height and shown.
							if (dis < 15f)
							{
								OBJ[k].obj.Add(OBJ[j].gameObject);
								OBJ[j].RePoint();
								OBJ[j].gameObject.SetActive(true);
							}
						}
					}
					OBJ[k].RePoint();
					OBJ[k].gameObject.SetActive(true);
				}

			}
		}

		// The status animation and the rect growth wait a further second, after the tiles have
		// been shown.
		yield return new WaitForSeconds(1f);
		foreach (int key in TerritoryInfo.UserTerritory.Keys)
		{
			for (int j = 0; j < OBJ.Count; j++)
			{
				if (TerritoryInfo.UserTerritory[key].id == OBJ[j].ID)
				{
					OBJ[j].ItemAnim(TerritoryInfo.UserTerritory[key].status);
					OBJ[j].GetTime(TerritoryInfo.UserTerritory[key].time);
					// rect grows from its starting value of zero, so the drag bounds always
					// include the origin; z/w take the tile's local z.
					rect = new Vector4(Mathf.Min(rect.x, OBJ[j].transform.localPosition.x), Mathf.Max(rect.y, OBJ[j].transform.localPosition.x), Mathf.Min(rect.z, OBJ[j].transform.localPosition.z), Mathf.Max(rect.w, OBJ[j].transform.localPosition.z));
					break;
				}
			}
		}
		Debug.Log(" rect " + rect);

	}
	//延时退出
	private IEnumerator Outto()
	{
		camerap.Play(false);
		yield return new WaitForSeconds(0.4f);
		// nowmap stays true for 0.4 s while the camera tween reverses, so dragging still works
		// during that time.
		nowmap = false;
		map.Play(false);

	}

	private void BackPvP()
	{
		// Back first leaves the zoomed map; only a second press hides the map and sends
		// BiSai_Click.
		if (nowmap)
		{
			ShowCube("false");
		}
		else
		{
			mapobjs.SetActive(false);
			All.SendMessage("BiSai_Click");
		}
	}

	#region //执行事件
	public void ShowItem(int _ID, int status)
	{
		ID = _ID;
		queueID = TerritoryInfo.TerritoryDic[_ID].queueId;
		// Sends request 605, then hands this object and the handler name ShowNow to
		// ShuJuQingQiu.QingQiu.
		SocketSend.SendMSG_605(UserBo.ub.userId, _ID);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "ShowNow"));
	}
	private void ShowNow(bool T)
	{
		if (T)
		{
			backbutton.SetActive(false);
			close.SetActive(true);
			if (TerritoryInfo.UserTerritory.ContainsKey(ID))
			{
				// Statuses 1 to 4 open the attack panel; 5 opens the rest panel and loads its
				// countdowns. Any other status opens no panel, but close is still shown.
				switch (TerritoryInfo.UserTerritory[ID].status)
				{
					case 1:
					case 2:
					case 3:
					case 4:
						JINGGONG.SetActive(true);
						_jg_name.text = TerritoryInfo.TerritoryDic[ID].name;
						_jg_username.text = Ter.userName;
						_jg_dec.text = TerritoryInfo.TerritoryDic[ID].desc;
						_jg_rewarddec.text = Ter.rewordDesc;
						break;
					case 5:
						XIUZHENG.SetActive(true);
						_xz_name.text = TerritoryInfo.TerritoryDic[ID].name;
						_xz_statue.text = TerritoryInfo.UserTerritory[ID].status + "我方占领";
						_xz_level.text = TerritoryInfo.UserTerritory[ID].difficulty.ToString();
						mytime_cunt =Ter.myTime;
						_xz_rewarddec.text = Ter.rewordDesc;
						rewordTime_cunt = Ter.rewordTime;
						break;
				}
			}
			else
			{
				JINGGONG.SetActive(true);
				_jg_name.text = TerritoryInfo.TerritoryDic[ID].name;
				_jg_username.text = Ter.userName;
				_jg_dec.text = TerritoryInfo.TerritoryDic[ID].desc;
				_jg_rewarddec.text = Ter.rewordDesc;
			}
		}
		else
		{
			backbutton.SetActive(true);
			close.SetActive(false);
		}
	}
	private void CloseItem(string str)
	{
		close.SetActive(false);
		backbutton.SetActive(true);
		switch (str)
		{
			case "JINGGONG":
				JINGGONG.SetActive(false);
				break;
			case "XIUZHENG":
				XIUZHENG.SetActive(false);
				break;
			case "LEVELUP":
				LEVELUP.SetActive(false);
				break;
		}
	}
	/// <summary>
	/// 修整模式
	/// </summary>
	private void XiuZheng()
	{
		XIUZHENG.SetActive(false);
		LEVELUP.SetActive(true);
		_up_name.text = TerritoryInfo.TerritoryDic[ID].name;
		_up_level.text = Ter.difficulty.ToString();
		_up_gold.text = Ter.payGold.ToString();
		// Starts the upgrade countdown that TimeShow shows in _up_time.
		time_cunt = Ter.time;
	} 
	/// <summary>
	/// 占领领地
	/// </summary>
	private void Jinggong()
	{
	}

	private void GoinGame()
	{
		Debug.Log("关卡ID："+queueID);
		SelectMap.taskType = 10;
		SelectMap.nowGuanka = queueID;
		//关卡的ID游戏引导的ID
		SelectMap.guankaID = GameInfo.DicGameInfo[queueID].queue;
		SelectMap.SceneID = GameInfo.DicGameInfo[queueID].gameId;
		SelectMap.rewardid = GameInfo.DicGameInfo[queueID].rewardId;
		// The array's third value, 10, matches SelectMap.taskType, and its fourth holds the
		// territory ID.
		ChangeMenu.gameID = new int[] { 0, UserBo.ub.userId, 10, ID, 0, 0,0,0 };
		mesShow.SetActive(true);
	}

	private void UpItem()
	{
		SocketSend.SendMSG_606(UserBo.ub.userId, ID);
		// Request 606; on success, GetMes opens the upgrade panel.
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GetMes"));
	}

	private void GetMes(bool T)
	{
		if (T)
		{
			XiuZheng();
		}
		else
		{

		}
	}

	IEnumerator TimeShow()
	{
		while (true)
		{
			// Each counter shows its value and then decrements. Example: 2 shows 2, 1, 0, then
			// sits at -1, and the label keeps the 0 text.
			if (mytime_cunt >= 0)
			{
				_xz_lasttime.text = ConventTime.ConTime(mytime_cunt);
				mytime_cunt--;
			}
			if (time_cunt >= 0)
			{
				_up_time.text = ConventTime.ConTime(time_cunt);
				time_cunt--;
			}
			if (rewordTime_cunt >= 0)
			{
				_xz_needTime.text = ConventTime.ConTime(rewordTime_cunt);
				rewordTime_cunt--;
			}
			yield return new WaitForSeconds(1f);
		}
	}
	#endregion
}
