/*
 * Rebuilds the base scene from the saved building list whenever this object is enabled, then runs
 * its building action buttons and panels. OnEnable spawns one prefab per HadBuildList entry,
 * places it on a BuildTheMap cell and tallies buildings by type into static counters.
 * SetBuildPoint spawns a new building the same way at a fixed cell. Selecting a building goes
 * through ShowButton, which picks the action buttons for its type, and every button then funnels
 * into ButtonAction, which opens panels or sends server requests. Requests pair a SocketSend
 * message with a ShuJuQingQiu.QingQiu coroutine that names a callback here taking a bool.
 * selectObj holds the building that actions apply to, so one must be selected (by ShowButton or
 * SetBuildPoint) before actions that read it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using P31RestKit;

public class CreatBuilding : MonoBehaviour {
	
	/// <summary>
	/// Set by AllFriend and read by GoInFriend once the friend request returns.
	/// </summary>
	private string friendtype = string.Empty;

    //建筑物原型
    public GameObject[] buildings;
	
	//建筑按钮组
	public GameObject CreatButton;
    public GameObject HuoDongButton;
    public GameObject backButton;
	public GameObject CreatPanel; 
	public GameObject DecPanel;
	public GameObject HDecPanel;
	public GameObject UpPanel;
	public GameObject SaoDangPanel;
	public GameObject HeChengPanel;
	public GameObject UpgunPanel;

	public Transform buildP;


    public GameObject LmCamera;

    //数据存储
#region new

    public static int buildLv = 1;
    /// <summary>
    /// Level of the 8004 building as read in OnEnable.
    /// </summary>
    public static int jxkLv = 1;

    /// <summary>
    /// Per-type tallies of saved buildings (8002, 8001, 8004 and 8003 respectively), zeroed and
    /// recounted on each OnEnable.
    /// </summary>
    public static int haremCount = 0;
    public static int dbyCount = 0;
    public static int bgcCount = 0;
    public static int ckCount = 0;
#endregion //new
    public BuildTheMap btm;

    public GameObject texiao;


    public AudioClip Audioclip_;

    private AudioSource audio_;
    public GameObject xszd;
    //------------------------------------------------------------------
    Vector3 oldpoint;
    /// <summary>
    /// Last Option.nowLocal applied to texiao, so LateUpdate only toggles texiao when the value
    /// changes.
    /// </summary>
    int nowQuLv;

	public static int ID=1000;
	
	/// <summary>
	/// Shared reference to the most recently instantiated building, written by both OnEnable and
	/// SetBuildPoint.
	/// </summary>
	GameObject obj;

    private void OnEnable()//刚进建造物体时执行，如果要读取sqlit数据中的存有的建筑，在这里执行
	{

        // Needs a scene object named Audio with an AudioSource; its clip is replaced with this
        // object's clip on every enable.
        audio_ = GameObject.Find("Audio").GetComponent<AudioSource>();
        audio_.clip = Audioclip_;
        audio_.Play();





		Debug.Log("拥有建筑： "+HadBuildList.HList.Count+"  大本营：  "+buildLv);
        // The counters are static, so they are zeroed before recounting; otherwise each re-enable
        // would add to the previous totals.
        haremCount = 0;
        dbyCount = 0;
        bgcCount = 0;
        ckCount = 0;

        if(HadBuildList.HList.Count>0)//如果读取的数据不为空
        {
            //循环建筑物数据
            for (int i = 0; i < HadBuildList.HList.Count; i++)
            {
                //循环建筑类型
                for (int j = 0; j < buildings.Length; j++)
                {
                    //如果存放的建筑物源文件名字和读取的建筑类型匹配，则创建该建筑对象
                    if (buildings[j].name == HadBuildList.HList[i].buildId + "")
                    {
                        obj = Instantiate(buildings[j]) as GameObject;
                        break;
                    }
                }
                // Only types 8001 to 8004 are counted; other ids, such as 9001 to 9011, fall
                // through to default.
                switch (HadBuildList.HList[i].buildId)
                {
                    case 8001:
                        dbyCount++;
                        break;
                    case 8002:

                        haremCount++;
                        break;
                    case 8003:
                        ckCount++;
                        break;
                    case 8004:
                        // With several 8004 entries, jxkLv ends up with the level of the last one
                        // in the list.
                        jxkLv = HadBuildList.HList[i].buildLv;
                        bgcCount++;
                        break;
                    default:
                        break;
                }
                obj.SetActive(true);
                //初始化该建筑对象参数
                obj.transform.parent = buildP;
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                // longitude indexes the map's first dimension and latitude its second; the
                // building copies that cell's local position under buildP.
                obj.transform.localPosition = btm.MapVec[HadBuildList.HList[i].longitude, HadBuildList.HList[i].latitude].transform.localPosition;
                //通知建筑对象建筑已经建成
                obj.SendMessage("BigenState", HadBuildList.HList[i].id);
				
            }
        }
        // Runs in the background; the rest of OnEnable continues at once.
        StartCoroutine(Canback());
        Debug.Log("大本营:"+dbyCount+" 营房:"+haremCount+" 车库:"+ckCount+"  军械库:"+bgcCount+"  新手指导："+UserBo.ub.guide);
	   

		// A back_type of 0 lets the guide start; any other value replays a pending navigation
		// instead.
		if(MessionControl.back_type==0)
		{
			 foreach(int key in JuQingList.List.Keys)
	        {
	            // Each unfinished JuQingList entry whose prerequisites hold activates xszd: entry
	            // 1 always, entry 2 after entry 1, entry 3 after entry 2 with an 8004 building
	            // present, entries 4 and 5 after the previous entry at user level 10 or more.
	            if(JuQingList.List[key].isSuccess == 0)
	            {
	                switch(key)
	                {
	                    case 1:
	                        xszd.SetActive(true);
	                        break;
	                    case 2:
	                        if(JuQingList.List[1].isSuccess == 1)
	                            xszd.SetActive(true);
	                        break;
	                    case 3:
	                        if(JuQingList.List[2].isSuccess == 1 && bgcCount>0)
	                            xszd.SetActive(true);
	                        break;
	                    case 4:
	                        if(JuQingList.List[3].isSuccess == 1 && UserBo.ub.userLv>=10)
	                            xszd.SetActive(true);
	                        break;
	                    case 5:
	                        if(JuQingList.List[4].isSuccess == 1 && UserBo.ub.userLv>=10)
	                            xszd.SetActive(true);
	                        break;
	                    default:
	                        break;
	                }
	            }
	        }
		}
		else 
		{
			switch (MessionControl.back_type) 
			{
				case 0:
					break;
				case 1:
					// Back type 1 reopens level select through the normal button path, so the
					// panel and drag settings match a manual click; then it is spent.
					ButtonAction("LevelSelect");
					MessionControl.back_type = 0;
					break;
				default:
				break;
			}
		}
    }
   

    /// <summary>
    /// Waits two seconds, shows the level-up notice when the camp level differs from the stored
    /// one, and only then enables the back button's collider.
    /// </summary>
    IEnumerator Canback()
    {
        yield return new WaitForSeconds(2f);
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run any nonzero buildLv
        // counts as changed and the notice appears.
        if(PlayerPrefs.GetInt("buildLv")!=buildLv)
        {
            ShowBuildHadUp();

            // Stored right after the notice, so the same level does not show it again on the next
            // entry.
            PlayerPrefs.SetInt("buildLv", buildLv);
        }
        backButton.collider.enabled = true;
    }
	
	void LateUpdate()
    {
        if (oldpoint != buildP.position)
        {
            oldpoint = buildP.position;
        }
        
        // Example: nowLocal going from 2 to 4 turns texiao on once; staying at 4 changes nothing
        // further.
        if(nowQuLv != Option.nowLocal)
        {
            if(Option.nowLocal>3)
                texiao.SetActive(true);
            else 
                texiao.SetActive(false);
            nowQuLv = Option.nowLocal;
        }


        // GetKeyUp fires only on the release frame, so one press asks once; the popup receives
        // this object and QuitGame as its callback name.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "QuitGame", "是否要退出游戏！");
            }
            else
            {
                PopupPanel.Ask(gameObject, "QuitGame", "Would you want to Quit?");
            }
        }
	}
	
	#region 建造物体菜单和建造功能
	//激活建造根菜单
	void OpenCreatPanel()
    {
        // The building last spawned by SetBuildPoint is still held in oldObj and is destroyed
        // before the menu opens; any selected building is deselected.
        if(oldObj != null)
        {
            Destroy(oldObj);
        }
        if (selectObj != null)
        {
            selectObj.SendMessage("CancelSelect");
        }
        // Hides the main buttons while the menu is up; CloseCreatPanel restores the same four
        // objects.
        CreatButton.SetActive(false);
        backButton.transform.parent.gameObject.SetActive(false);
        HuoDongButton.SetActive(false);
        CreatPanel.SetActive(true);
    }
    //正常退出建造菜单
    void CloseCreatPanel()
    {
        CreatButton.SetActive(true);
        backButton.transform.parent.gameObject.SetActive(true);
        HuoDongButton.SetActive(true);
        CreatPanel.SetActive(false);
    }

    //设置建造点
    void SetBuildPoint(string key)
    {
        // key indexes BuildList.BList, whose buildId picks the prefab by name as in OnEnable.
        Debug.Log("建筑名称:" + key);
        //根据key值确定要生成的物体类型
        foreach (GameObject obg in buildings)
        {
            if (obg.name == BuildList.BList[key].buildId + "")
            {
                obj = Instantiate(obg) as GameObject;
                selectObj = obj;
                Debug.Log("11   :" + obj.transform.localPosition);
                break;
            }
        }
        //将该对象挂于 对应的 队列之内
        obj.transform.parent = buildP;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        // New buildings start at map cell (4, 6); nowVec is set to the same cell so ColliderPut's
        // grid position matches the visual one.
        obj.transform.localPosition = btm.MapVec[4, 6].transform.localPosition;
        obj.GetComponent<ColliderPut>().nowVec = new Vector2(4, 6);
        // Recorded so OpenCreatPanel can discard this building later.
        oldObj = obj;
        obj.SetActive(true);
        obj.SendMessage("GetMes", key);
        // Unity names instances with a (Clone) suffix, so this matches a freshly spawned 8004
        // prefab; while xszd is active it is handed to the XSZD step list.
        if (obj.name == "8004(Clone)" && xszd.activeInHierarchy)
        {
            xszd.GetComponent<XSZD>().step2[1] = obj;
            XSZD.cando = true;
        }
        CloseCreatPanel();
    }
	#endregion	
	
	
	//界面切换
	#region 建造物体的选中状态下关闭选中状态
	public void CancelSS()
    {
        // Deselects through ColliderPut directly, plays the cancel sound, then restores the main
        // buttons via CloseButton.
        if (selectObj != null)
        {
            selectObj.GetComponent<ColliderPut>().CancelSelect();
        }
        s_cancel.Play();
        //关闭摄像机
        LmCamera.SetActive(false);
        CloseButton();
    }
	#endregion
	
	//建造物体被选中时控制界面显示
	#region 显示建造物体选中状态界面的确认按钮
	public void ShowButton(string str, GameObject _obj)
    {
        // The comparison uses the previous selection, since selectObj is only replaced at the end;
        // reselecting the same object does not cancel it.
        if (selectObj != null && selectObj != _obj)
        {
            selectObj.GetComponent<ColliderPut>().CancelSelect();
        }
    
        // CloseButton hides every action button and shows the main buttons, which the next lines
        // hide again, so only the buttons for this type remain.
        CloseButton();
        HuoDongButton.SetActive(false);
        CreatButton.SetActive(false);
        backButton.transform.parent.gameObject.SetActive(false);
        // str is a building type id or one of two in-progress status strings; both status strings
        // get the speed and description buttons, and an unknown value shows no action buttons.
        switch (str)
        {
            case "8004":
                button_up.SetActive(true);
                button_dec.SetActive(true);
                button_forge.SetActive(true);
                if (obj != null)
                {
                    // For type 8004 the chosen building is passed to the two panels that the forge
                    // and shengji actions open.
                    YinDiScript.ParentBuilding = _obj;
                    UpGunScript.ParentBuilding = _obj;
                }
                break;
            case "8001":
                button_pvp.SetActive(true);
                button_up.SetActive(true);
                button_dec.SetActive(true);
                break;
            case "8002":
                button_dec.SetActive(true);
                button_squad.SetActive(true);
                break;
            case "8003":
                button_up.SetActive(true);
                button_dec.SetActive(true);
                button_sweep.SetActive(true);
                break;

            case "9001":
            case "9002":
            case "9003":
            case "9004":
            case "9005":
            case "9006":
            case "9007":
            case "9008":
            case "9009":
            case "9010":
            case "9011":
                button_dec.SetActive(true);
                button_sell.SetActive(true);
                break;

            case "正在锻造":
                button_speed.SetActive(true);
                button_dec.SetActive(true);
                break;
            case "正在升级":
                button_speed.SetActive(true);
                button_dec.SetActive(true);
                break;
            default:
                break;
        }

        selectObj = _obj;
    }
	#endregion
	
	
	//关闭所有按钮
    public GameObject button_up;
    public GameObject button_dec;
    public GameObject button_sell;
    public GameObject button_speed;
    public GameObject button_cancel;
    public GameObject button_squad;
    public GameObject button_cancelUp;
    public GameObject button_forge;
    public GameObject button_sweep;
    public GameObject button_pvp;
    [HideInInspector]
    public GameObject selectObj;
    [HideInInspector]
    public GameObject oldObj;
    public YinDi_heCheng YinDiScript;
    public UpmyGun UpGunScript;




    public AudioSource s_bt1;
    public AudioSource s_cancel;
    public AudioSource s_big_cancel;
    public AudioSource s_set;
    public GameObject chongzhi;
	/// <summary>
	/// Returns the screen to its idle state: main buttons shown, and the action buttons ShowButton
	/// can turn on hidden.
	/// </summary>
	public void CloseButton()
    {
        CreatButton.SetActive(true);
        HuoDongButton.SetActive(true);
        backButton.transform.parent.gameObject.SetActive(true);
        button_up.SetActive(false);
        button_dec.SetActive(false);
        button_sell.SetActive(false);
        button_speed.SetActive(false);
        button_squad.SetActive(false);
        button_pvp.SetActive(false);

        button_forge.SetActive(false);
        button_sweep.SetActive(false);
    }
	//菜单操作
#region button动作

    private static Dictionary<string, int> gn;

    private static Dictionary<string, int> gp;

    private static Dictionary<string, int> gq;

    public GameObject HadUpShow;
    /// <summary>
    /// Names the selected building in the success message when one is selected; otherwise the camp
    /// message is used.
    /// </summary>
    public void ShowBuildHadUp()
    {
        HadUpShow.SetActive(true);
        if (selectObj != null)
            HadUpShow.transform.FindChild("Mes").GetComponent<UILabel>().text = selectObj.GetComponent<ColliderPut>()._name + "升级成功！";
        else
            HadUpShow.transform.FindChild("Mes").GetComponent<UILabel>().text = "大本营升级成功！";
    }
    public void CloseHadShow()
    {
        HadUpShow.SetActive(false);
    }



    /// <summary>
    /// Every action first clears the action buttons, then handles str, and finally resets the
    /// selected building's clickStep to 0.
    /// </summary>
    public void ButtonAction(string str)
    {
        CloseButton();
        switch (str)
        {
            case "dec":
                // dec: a built building that is not upgrading opens HDecPanel; one still being
                // built or upgraded opens DecPanel with its remaining TimeCunt.
                BuildDec._type = "拥有";
                BuildDec.id = selectObj.GetComponent<ColliderPut>().ID;
                if (selectObj.GetComponent<ColliderPut>().hadbuild && !selectObj.GetComponent<ColliderPut>().isUpdating)
                {
                    BuildDec.key = selectObj.GetComponent<ColliderPut>().key;
                    HDecPanel.SetActive(true);
                }
                else
                {
                    BuildDec.key = selectObj.GetComponent<ColliderPut>().key;
                    BuildDec.nowTime = selectObj.GetComponent<ColliderPut>().TimeCunt;
                    DecPanel.SetActive(true);
                }
                CreatButton.SetActive(false);

                backButton.transform.parent.gameObject.SetActive(false);

                HuoDongButton.SetActive(false);
                break;
            case "up":
                // up: a level below 1 is raised to 1, level 5 or more is at max, an 8004 building
                // above level 1 is refused, and any other building needs a level below buildLv
                // unless it is 8001. Example: with buildLv 3, an 8003 building at level 3 is
                // refused, at level 2 it may upgrade.
                if (selectObj.GetComponent<ColliderPut>().nowLV < 1)
                {
                    selectObj.GetComponent<ColliderPut>().nowLV = 1;
                }
                if (selectObj.GetComponent<ColliderPut>().nowLV <5)
                {
                    if (BuildList.BList[selectObj.GetComponent<ColliderPut>().key].buildId == 8004 && selectObj.GetComponent<ColliderPut>().nowLV>1)
                    {
                        if (Localization.language == "中文")
                        {
                            PopupPanel.Ask(null, string.Empty, "当前版本尚未开放3级军械库。");
                        }
                        else
                        {
                            PopupPanel.Ask(null, string.Empty, "Level 3 Arsenal is not open yet at current version");
                        }
                        return;
                    }
                    else if (selectObj.GetComponent<ColliderPut>().nowLV < buildLv || BuildList.BList[selectObj.GetComponent<ColliderPut>().key].buildId == 8001)
                    {
					
						buildUp._name = selectObj.GetComponent<ColliderPut>()._name;
						buildUp._ID = selectObj.GetComponent<ColliderPut>().ID;
						
                        // The cost comes from the next BList entry, found by adding 1 to the
                        // numeric key; key 57 would read the updateCash of entry 58.
                        ColliderPut.needGold = BuildList.BList[(int.Parse(selectObj.GetComponent<ColliderPut>().key) + 1).ToString()].updateCash;
                        UpPanel.SetActive(true);
                        CreatButton.SetActive(false);
                    }
                    else
                    {
                        if (Localization.language == "中文")
                        {
                            PopupPanel.Ask(null, string.Empty, "要想继续提升该建筑物等级请先升级大本营。");
                        }
                        else
                        {
                            PopupPanel.Ask(null, string.Empty, "Please upgrade the Camp first, before upgrading this factory.");
                        }
                    }

                }
                else
                {

                    if (Localization.language == "中文")
                    {
                        PopupPanel.Ask(null, string.Empty, "建筑已经达到满级，不能再升级！");
                    }
                    else
                    {
                        PopupPanel.Ask(null, string.Empty, "The building has reached MAX level!");
                    }
                }

                // Hidden after every up outcome, including refusals shown by popup.
                backButton.transform.parent.gameObject.SetActive(false);
                CreatButton.SetActive(false);
                HuoDongButton.SetActive(false);
                Debug.Log("need gold: " + ColliderPut.needGold);
                break;
            case "speed":
                // Cost is one unit per started 30 seconds of TimeCunt: 75 seconds gives 75/30 = 2
                // with remainder 15, so m = 3; 60 seconds gives exactly 2.
                int s = selectObj.GetComponent<ColliderPut>().TimeCunt;
                int m = s / 30;
                if (s % 30 != 0)
                {
                    m++;
                }


                // The shortfall check only applies once JuQingList entry 2 is no longer 0; before
                // that the confirmation is shown whatever the balance.
                if (UserBo.ub.userVRmb < m &&JuQingList.List[2].isSuccess != 0)
                {

                    if (Localization.language == "中文")
                    {
                        PopupPanel.Ask(chongzhi, "Jinruchongzhi", "金砖不足，无法加速");
                    }
                    else
                    {
                        PopupPanel.Ask(chongzhi, "Jinruchongzhi", "Need more gold");
                    }

                }
                else
                {
                    if (Localization.language == "中文")
                    {
                        PopupPanel.Ask(selectObj, "SpeedBuild", "是否要花费" + m + "金砖加速建造？");
                    }
                    else
                    {
                        PopupPanel.Ask(selectObj, "SpeedBuild", "Use " + m + " gold to update?");
                    }
                    // XSZD.cando is raised whenever the confirmation is offered, as SetBuildPoint
                    // does for the 8004 building.
                    XSZD.cando = true;
                }
                break;
            case "cancel":
                PopupPanel.Ask(selectObj, "CancelBuild", "是否要销毁此建筑？");
                break;
            case "cancelUp":
                PopupPanel.Ask(selectObj, "CancelUp", "是否要取消升级？");
                break;
            case "sell":
                {
                    // Sell price is updateGold divided by 10 and rounded up: 25 gives 2.5, raised
                    // to 3; 30 stays 3.
                    float n = BuildList.BList[selectObj.GetComponent<ColliderPut>().key].updateGold / 10f;
                    if (n > Mathf.Floor(n))
                    {
                        n = Mathf.Floor(n) + 1;
                    }
                    if (Localization.language == "中文")
                    {
                        PopupPanel.Ask(selectObj, "SellBuild", "是否要以" + n.ToString() + "金砖卖掉此建筑？");
                    }
                    else
                    {
                        PopupPanel.Ask(selectObj, "SellBuild", "To sell this build by " + n.ToString() + " gold?");
                    }
                }
                break;
            // closeDec hides both description panels and keeps the main buttons hidden as well.
            case "closeDec":
                HDecPanel.SetActive(false);
                backButton.transform.parent.gameObject.SetActive(false);
                CreatButton.SetActive(false);
                HuoDongButton.SetActive(false);
                DecPanel.SetActive(false);
                break;
            case "closeUpPanel":
                UpPanel.SetActive(false);
                break;
            case "squad":
                ShowPanelControl.ShowName("Store");
                break;
            case "biginUp":
                UpPanel.SetActive(false);
                // The selected building receives UpBuild only after the player confirms in
                // UpPanel.
                selectObj.SendMessage("UpBuild");
                break;
            case "backmain":
                Application.LoadLevel("main");
                break;
            case "sweep":
                // The sweep request is sent first; QingQiu then calls GetSlotStatue with the
                // result.
                SocketSend.SendMSG_60(UserBo.ub.userId);
                StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GetSlotStatue"));
                break;
            case "forge":
                //禁起画面拖动
                CameraRect.UserDrag = false;
                GetPartList();
                break;
            case "shengji":
                //禁起画面拖动
                CameraRect.UserDrag = false;
                UpgunPanel.SetActive(true);
                backButton.transform.parent.gameObject.SetActive(false);
                CreatButton.SetActive(false);
                HuoDongButton.SetActive(false);
                break;
            case "LevelSelect":
                 // Panels shown through ShowPanelControl turn dragging off; closeall is the case
                 // that turns it back on.
                 CameraRect.UserDrag = false;
                ShowPanelControl.ShowName("LevelSelect");
                break;
            case "closeall":
                ShowPanelControl.ShowName(string.Empty);
                CameraRect.UserDrag = true;
                break;
            case "huodong":
                // NowPanel is reset to -1 before the panel shows; HuoDongRK sets HDLocation first
                // and then comes through here.
                HUODONG.NowPanel = -1;
                CameraRect.UserDrag = false;
				ShowPanelControl.ShowName("HUODONG");
                backButton.transform.parent.gameObject.SetActive(false);
                CreatButton.SetActive(false);
                HuoDongButton.SetActive(false);
                break;
            case "opthion":
			CameraRect.UserDrag = false;
			ShowPanelControl.ShowName("Options");
                break;

            case "pvp":
                CameraRect.UserDrag = false;
                ShowPanelControl.ShowName("PVP");
                backButton.transform.parent.gameObject.SetActive(false);
                CreatButton.SetActive(false);
                HuoDongButton.SetActive(false);
                break;
            default:
                break;
        }
        if (selectObj != null)
        {
            selectObj.GetComponent<ColliderPut>().clickStep = 0;
        }
    }

#endregion


    /// <summary>
    /// Callback for the sweep request; on failure nothing is shown and the buttons stay as
    /// CloseButton left them.
    /// </summary>
    void GetSlotStatue(bool T)
    {
        if (T)
        {
            CameraRect.UserDrag = false;
            ShowPanelControl.ShowName("UserGuns");
            backButton.transform.parent.gameObject.SetActive(false);
            CreatButton.SetActive(false);
            HuoDongButton.SetActive(false);
        }
    }




    #region 将当前的配件列表序列化并存入变量，然后读取

    /// <summary>
    /// Requests the part list with message 74; the result arrives in HadGetList.
    /// </summary>
    void GetPartList()
    {
        SocketSend.SendMSG_74(UserBo.ub.userId);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "HadGetList"));

    }

    void HadGetList(bool T)
    {
        if (T)
        {
            HeChengPanel.SetActive(true);
            backButton.transform.parent.gameObject.SetActive(false);
            HuoDongButton.SetActive(false);
            CreatButton.SetActive(false);
        }
        else
        {
            if (Localization.language == "中文")
            {
                // The popup's callback is GetPartList, the same method that sent the request.
                PopupPanel.Ask(gameObject, "GetPartList", "网络连接失败。");
            }
            else
            {
                PopupPanel.Ask(gameObject, "GetPartList", "Network connection failed.");
            }

        }
    }

    #endregion


    /// <summary>
    /// Opens the description panel in shop mode for the given key, with no placed building
    /// involved.
    /// </summary>
    void ItemShowDec(string _str)
    {
        BuildDec.key = _str;
        BuildDec._type = "商店";
        HDecPanel.SetActive(true);
    }


    void OnApplicationQuit()//程序关闭时执行
    {
        Debug.Log("程序退出");

        // Closes the socket connection when the application exits.
        MySocket.DicConnect();
    }



    /// <summary>
    /// Sends message 103 with argument 2; GoInJingji opens PVP_JJpm on success and names JingJi as
    /// the popup callback otherwise.
    /// </summary>
    public void JingJi()
    {
        SocketSend.SendMSG_103(UserBo.ub.userId, 2);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInJingji"));
    }

    void GoInJingji(bool T)
    {
        if (T)
        {
            CloseButton();
            CameraRect.UserDrag = false;
            backButton.transform.parent.gameObject.SetActive(false);
            CreatButton.SetActive(false);
            HuoDongButton.SetActive(false);
            ShowPanelControl.ShowName("PVP_JJpm");
        }
        else
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "JingJi", "网络连接失败，是否重新连接？");
            }
            else
            {
                PopupPanel.Ask(gameObject, "JingJi", "Network connection failed. Retry now?");
            }
        }
    }


    void ChaKanPaiming()
    {
        ShowPanelControl.ShowName("PVP_pmck");
    }




    /// <summary>
    /// Same request pattern with message 301; GoInTuandui shows PVP_T_own on success.
    /// </summary>
    public void Tuandui()
    {
        SocketSend.SendMSG_301(UserBo.ub.userId, 0);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInTuandui"));
    }

    void GoInTuandui(bool T)
    {
        if (T)
        {
            ShowPanelControl.ShowName("PVP_T_own");
        }
        else
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "Tuandui", "网络连接失败，是否重新连接？");
            }
            else
            {
                PopupPanel.Ask(gameObject, "Tuandui", "Network connection failed. Retry now?");
            }
        }
    }

    public void Citys()
    {
        ShowPanelControl.ShowName("PVP_T_citys");
    }

    /// <summary>
    /// R3rd, M3rd and ChaKan all open PVP_T_3rd and differ only by the Team3rd.nowtype set
    /// beforehand: new, jieshou or chakan.
    /// </summary>
    public void R3rd()
    {
        Team3rd.nowtype = "new";
        ShowPanelControl.ShowName("PVP_T_3rd");
    }

    public void M3rd()
    {
        // Uses the mission id held in MsgCheck.MissionID, whereas ChaKan takes it as an argument.
        SocketSend.SendMSG_303(UserBo.ub.userId, MsgCheck.MissionID);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "ShowTeamP"));
    }

    void ShowTeamP(bool T)
    {
        if (T)
        {
            Team3rd.nowtype = "jieshou";
            ShowPanelControl.ShowName("PVP_T_3rd");
        }
        else
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "M3rd", "网络连接失败，是否重新连接？");
            }
            else
            {
                PopupPanel.Ask(gameObject, "M3rd", "Network connection failed. Retry now?");
            }
        }
    }



    public void AllFriend(string type)
    {
        friendtype = type;
        // Sends the friend list request; on success GoInFriend shows FriendShow for any
        // friendtype.
        SocketSend.SendMSG_18(string.Empty,UserBo.ub.userId, 6, 0);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInFriend"));
    }

    void GoInFriend(bool T)
    {
        if (T)
        {
            switch (friendtype)
            {
                case "邀请":
                    break;
                default:
                    break;
            }

            ShowPanelControl.ShowName("FriendShow");

        }
        else
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "AllFriend", "网络连接失败，是否重新连接？");
            }
            else
            {
                PopupPanel.Ask(gameObject, "AllFriend", "Network connection failed. Retry now?");
            }
        }
    }


    public void ChaKan(int missionID)
    {
        SocketSend.SendMSG_303(UserBo.ub.userId, missionID);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "ShowCha"));
    }
    void ShowCha(bool T)
    {
        if (T)
        {
            Team3rd.nowtype = "chakan";
            ShowPanelControl.ShowName("PVP_T_3rd");
        }
        else
        {
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "ChaKan", "网络连接失败，是否重新连接？");
            }
            else
            {
                PopupPanel.Ask(gameObject, "ChaKan", "Network connection failed. Retry now?");
            }
        }
    }



    /// <summary>
    /// Stores the location in HUODONG.HDLocation, then opens the panel through the huodong case so
    /// buttons and dragging are set the same way as a direct click.
    /// </summary>
    public void HuoDongRK(int Local)
    {
        HUODONG.HDLocation = Local;
        ButtonAction("huodong");
    }
}
