/*
 * Drives the main menu screen: it moves between sub-pages such as home, shop, stage map, PVP,
 * teams, achievements, equipment and supply, keeps the current page in the static nowPageTag, and
 * shows or hides the menu panels, the 3D character and its weapon model for each page. Most
 * navigation sends a socket request and starts ShuJuQingQiu.QingQiu with the name of a handler
 * method in this class. Most of those handlers take a bool: on true they switch the page, and on
 * false they offer a retry through PopupPanel.Ask, which names the request method again.
 * Return_Click maps each page tag to its parent page and re-runs Start for the home page. In the
 * shop, WeaponBtnShow clears the old item clones and GUN_TYPE lays out new ones 250 units apart,
 * while Update follows the scroll target to pick the current item and handles the static
 * SellSeccess and buyFlag flags.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ChangeMenu : MonoBehaviour
{
    public GameObject D3camare;//模型的摄像机
    public GameObject Top_;
    public GameObject bottom_;//主菜单 底部
    public GameObject ChangeWeapon;//武器更换脚本的对象
    public ChangeWeaponMenu wepon_menu;//武器对话框 显示与销毁

    public UILabel level_Num;//玩家等级
    public GameObject[] wuqishangcheng;//商城武器页面 
    public GameObject leUp;//玩家升级提示
    public GameObject qiangkuang_2;//武器品质框

    public GameObject Grade;//武器等级面板 升级武器
    public UILabel Grade_Num;//武器等级
    public GameObject Ro_Object;//人物模型

    public GameObject label_Object;//关卡提示label

    public UILabel[] labels_;//底端Label
    public GameObject[] weapon_Equip;//装备按钮

    public GameObject weaponLabel;//武器二级侧边菜单

    public static bool Dragflag = false;

    public GameObject GunsObject;//枪械列表object
    public Transform GUNS;//枪械列表父节点
    public GameObject Gun_c;//枪的预制体
    private GameObject Gun_clone;//克隆的枪对象
    /// <summary>
    /// Shared id of the gun currently shown in the shop; Update sets it from the clone under the
    /// scroll position, and Buygun, the sell handling and ZhuanBeiChengG all read it.
    /// </summary>
    public static int gunId = 0;//枪的id
    /// <summary>
    /// Set to 1 to 4 by the GUNTypeN_Click handlers and read by GUN_TYPE to choose which Mall list
    /// to lay out.
    /// </summary>
    public static int GUNType = 0;//商城物品分类
    /// <summary>
    /// Clone i sits at local x = 250 * i, so Update can find the clone under the scroll target by
    /// dividing by 250. WeaponBtnShow destroys every clone before a new category is built, and a
    /// sale made outside the shop does the same.
    /// </summary>
    private List<GameObject> ClonesGuns = new List<GameObject>();//生成克隆体的集合

    public GameObject Dragobject_;//触摸面板

    public GameObject task;//活动栏
    public popMes popMes;//提示框
    public UILabel[] levelupmes;//升级枪械时候的提示
    public GameObject manji;//dialog3
    public PopupPanel popupPanel;//通用界面

    private int Weapon_Z = 0;//装备武器
    private int Weapon_F = 0;

    public GameObject Dipan_;//底盘
    public UILabel dataMes;//金砖 钞票 文本
    public UITexture backGround;//背景图片
    /// <summary>
    /// True while the main hand is shown; when Start reruns for the home page, it uses this flag to
    /// reopen the same hand. It starts out true.
    /// </summary>
    private bool ZoFflag = true;

    public MainMenu Main_;//主菜单脚本

    /// <summary>
    /// tween旋转方向
    /// </summary>
    public TweenRotation[] cls;

    public UILabel[] levelm;//获得枪械等级
    /// <summary>
    /// Only reassigned while nowPageTag is 商城; on any other page, GUN_TYPE reuses the count from
    /// its previous call.
    /// </summary>
    private int cunt_len = 0;//预制体之间的长度
    /// <summary>
    /// 1 after the gold bar check in Btn_Gold passes, 2 after the cash check in Btn_Money passes.
    /// </summary>
    private int buytype = 0;//购买类型

    //武器列表
    public GameObject ChangeGun;//切换武器的按钮
    public GameObject UserGunList;//装备武器的列表
    public GameObject gunitem;//武器列表的子项
    public UIGrid gungrid;//列表父物体位置
    private GameObject clone;//克隆节点
    /// <summary>
    /// Written by ShowGun and read by ZhuanBeiChengG, which uses it to pick the slot that receives
    /// gunId.
    /// </summary>
    public static int Location;//枪的位置 1为主手 2为副手

    private string[] owetype = new string[5];//3个枪的位置
    /// <summary>
    /// Static, so it outlives a reload of this scene; Start reads it on load and restores that
    /// page. For example, a tag of 关卡地图 sends the map request again.
    /// </summary>
    public static string nowPageTag = "首页";
    /// <summary>
    /// Set by Update from the shop clone under the scroll position. Btn_Gold and Btn_Money read its
    /// prices, and the buy handling in Update deducts from it.
    /// </summary>
    public static OnPre 当前武器;//点击后购买的枪械对象
    public static int oldlevel = 1;//枪原有的等级
    public static Vector3 mubiao = new Vector3();//显示的目标
    public SpringPanel SP;
    /// <summary>
    /// Last rounded SP.target.x; Update compares against it to notice that the shop list has
    /// scrolled to another item.
    /// </summary>
    private int loc = 0;//上一次的位置

    //技能框
    public GameObject skillobj;

    //合成框
    public TweenPosition Hecheng;

    //活动界面
    public GameObject Huodong;

    private List<string> FanHuiList = new List<string>();//返回按钮链表

    /// <summary>
    /// Reused for every analytics event and cleared after each one, since Dictionary.Add throws
    /// when a key is already present.
    /// </summary>
    private Dictionary<string, object> Mes = new Dictionary<string, object>();//传递的带数据的消息标识
    public static int ZFgun_id = 0;//主手武器ID
    public static bool SellSeccess = false;//出售武器
    private static bool WEaponflag = false;//武器页面标识
    public static bool buyFlag = false;//购买标识
    string friendtype = string.Empty;
    /// <summary>
    /// Start_Click sends all eight values with message 10; a value of 10 at index 2 makes it send
    /// message 603 with index 3 first.
    /// </summary>
    public static int[] gameID = new int[8];//与服务器交互  0线路id  1当前关卡id  2关卡类型id   3市中的任务id   4开始感叹号   5回合数   6神奖励 7扫荡的次数
    /// <summary>
    /// Update follows the shop scroll position only while this is true.
    /// </summary>
    public static bool cando = true;
    public static bool hadup = false;

    /// <summary>
    /// Builds the page named by nowPageTag. Return_Click sets the tag to 首页 and calls this method
    /// again, so every step here must give the same result when repeated. Tags with no case only
    /// run the common setup above the switch.
    /// </summary>
    void Start()
    {
        dataMes.text = string.Empty;		
        ChangeGun.SetActive(true);
        // PlayerPrefs.GetInt returns 0 when the quality key has never been saved.
        Option.nowLocal = PlayerPrefs.GetInt("quality");
        // Button 0 is shown only by Store_Click, so it is hidden whenever a page other than the
        // shop is built.
        weapon_Equip[0].SetActive(false);
        D3camare.SetActive(true);
        switch (nowPageTag)
        {
            case "首页":
                if (ZoFflag)
                    {
                        show_ZMes();
                    }
                else
                    {
                        show_FMes();
                    }
                task.SetActive(false);
                leUp.SetActive(false);
                //武器二级泡泡菜单
                weaponLabel.SetActive(false);
                bottom_.SetActive(true);
                break;
			// The map page is not switched to directly; Con_click asks the server again, and
			// GoinMap switches only when the reply succeeds.
			case "关卡地图":
                Con_click();
                break;
            case "个人排名":
                Dipan_.SetActive(true);
                bottom_.SetActive(false);
                // Removes the weapon model held by the character, as each full-screen page in this
                // class does before it opens.
                if (wepon_menu.old_gun != null)
                {
                    Destroy(wepon_menu.old_gun.gameObject);
                }
                // The character's collider stays off while this panel is up; show_ZMes, show_FMes
                // and Return_Click turn it back on.
                Ro_Object.collider.enabled = false;
                // Dipan_ receives the panel name through the method named by DiPanControl.FunName,
                // which is how every sub-page here is opened.
                Dipan_.SendMessage(DiPanControl.FunName, "PVP_JJpm");
                break;
            case "团队配置":
                Tuandui();
                break;
            case "抢地盘":
                Territory();
                break;
            default:
                break;
        }
    }

    //显示主武器信息
    void show_ZMes()
    {
        // Recorded so that Start reopens the main hand after a return to the home page.
        ZoFflag = true;
        Ro_Object.collider.enabled = true;
        // Keeps ChangeWeaponMenu.shou_now at 0 for the main hand; show_FMes sets it to 1 for the
        // off hand.
        if (ChangeWeaponMenu.shou_now == 1)
        {
            ChangeWeaponMenu.shou_now = 0;
        }
        ChangeWeapon.SendMessage("ZhuShou");
        leUp.SetActive(false);
        Grade.SetActive(false);
        label_Object.SetActive(false);
        // Equip button 1 belongs to the main hand and button 2 to the off hand, so exactly one of
        // them is visible.
        weapon_Equip[1].SetActive(true);
        weapon_Equip[2].SetActive(false);

        // Tweens play backward for the main hand and forward for the off hand, so the visible
        // rotation follows the selected hand.
        for (int i = 0; i < cls.Length; i++)
        {
            cls[i].Play(false);
        }
    }

    //显示副武器信息
    void show_FMes()
    {
        // Recorded so that Start reopens the off hand after a return to the home page.
        ZoFflag = false;
        Ro_Object.collider.enabled = true;

        if (ChangeWeaponMenu.shou_now == 0)
        {
            ChangeWeaponMenu.shou_now = 1;
        }
        ChangeWeapon.SendMessage("FuShou");
        leUp.SetActive(false);
        Grade.SetActive(false);
        label_Object.SetActive(false);
        weapon_Equip[2].SetActive(true);
        weapon_Equip[1].SetActive(false);

        for (int i = 0; i < cls.Length; i++)
        {
            cls[i].Play(true);
        }
    }

    //出售枪
    void SellGun()
    {
        this.popMes.Shw("是否要出售该武器", 3);
    }
    //冲现金
    void Chongcash()
    {
        Main_.CashObj();
    }
    //冲金砖
    void ChongGold()
    {
        Main_.GoldObj();
    }

    //选择商品种类，选择物品显示   1-近战  2-手枪   3-冲锋枪  4-步枪  5-附加装备

    //1-近战
    void GUNType1_Click()
    {
        // WeaponBtnShow must run before GUN_TYPE, because it destroys the previous category's
        // clones and resets the scroll before the new clones are created.
        GUNType = 1;
        WeaponBtnShow();
        // Shows the first item of the category; an empty category shows none.
        if (nowPageTag == "商城" && Mall.StoreGunType1.Count > 0)
        {
            wepon_menu.ChangeGunShow(Mall.StoreGunType1[0].itemId, 0);
        }
        else
        {

        }
        GUN_TYPE();
    }


    //2-手枪
    void GUNType2_Click()
    {
        GUNType = 2;
        WeaponBtnShow();
        if (nowPageTag == "商城")
        {
            wepon_menu.ChangeGunShow(Mall.StoreGunType2[0].itemId, 0);
        }
        else
        {

        }
        GUN_TYPE();
    }

    //3-冲锋枪
    void GUNType3_Click()
    {
        GUNType = 3;
        WeaponBtnShow();
        if (nowPageTag == "商城")
        {
            wepon_menu.ChangeGunShow(Mall.StoreGunType3[0].itemId, 0);
        }
        else
        {

        }
        GUN_TYPE();
    }

    //4-步枪
    void GUNType4_Click()
    {
        GUNType = 4;
        WeaponBtnShow();
        if (nowPageTag == "商城")
        {
            wepon_menu.ChangeGunShow(Mall.StoreGunType4[0].itemId, 0);
        }
        else
        {

        }
        GUN_TYPE();
    }

    //5-补给
    void GUNType5_Click()
    {
        // Setting the tag to 补给 makes Return_Click reopen the shop through Store_Click.
        nowPageTag = "补给";
        weaponLabel.SetActive(false);
        label_Object.SetActive(false);
        Equipment.InType = 1;
        Dipan_.SendMessage(DiPanControl.FunName, "BuJi");
    }

    //商城
    void Store_Click()
    {
        if (wepon_menu.old_gun != null)
        {
            Destroy(wepon_menu.old_gun.gameObject);
        }
        // Sends an empty panel name to Dipan_ before the shop, which uses its own objects, is
        // shown.
        Dipan_.SendMessage(DiPanControl.FunName, string.Empty);
        // Button 0 is shown only on the shop page; Start hides it again.
        weapon_Equip[0].SetActive(true);
        bottom_.SetActive(false);
        ChangeGun.SetActive(false);
        labels_[2].transform.gameObject.SetActive(false);
        WEaponflag = true;
        nowPageTag = "商城";
        //没有商品的分类不显示
        if (Mall.StoreGunType1.Count < 1)
        {
            wuqishangcheng[0].SetActive(false);
        }
        else
        {
            wuqishangcheng[0].SetActive(true);
        }
        if (Mall.StoreGunType2.Count < 1)
        {
            wuqishangcheng[1].SetActive(false);
        }
        else
        {
            wuqishangcheng[1].SetActive(true);
        }
        if (Mall.StoreGunType3.Count < 1)
        {
            wuqishangcheng[2].SetActive(false);
        }
        else
        {
            wuqishangcheng[2].SetActive(true);
        }
        if (Mall.StoreGunType4.Count < 1)
        {
            wuqishangcheng[3].SetActive(false);
        }
        else
        {
            wuqishangcheng[3].SetActive(true);
        }
        // ShowTeamP hides this list again.
        GunsObject.SetActive(true);
        // The shop always opens on category 1, even when that category has no item.
        GUNType1_Click();
    }

    //关卡地图
    void Con_click()
    {
        // Also the retry target that GoinMap names when the request fails.
        SocketSend.SendMSG_126(UserBo.ub.userId);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoinMap"));
    }
    //进入关卡地图
    void GoinMap(bool T)
    {
        if (T)
        {
            if (wepon_menu.old_gun != null)
            {
                Destroy(wepon_menu.old_gun.gameObject);
            }
            // The 3D camera is turned off while the map is up; Start turns it back on when the
            // page is rebuilt.
            D3camare.SetActive(false);
            Ro_Object.collider.enabled = false;
            bottom_.SetActive(false);
            ChangeGun.SetActive(false);
            task.SetActive(true);
            nowPageTag = "关卡地图";
        }else
        {
            PopupPanel.Ask(this.gameObject, "Con_click", "网络连接失败，是否重新连接？");
        }
    }

    //开始游戏
    public void Start_Click()
    {
        // The checks run in order. With no weapon in either slot, nothing is sent. Next, power
        // below 2 (for example, userPower 1) offers to buy power. Only then does the stage type
        // choose the request path.
        if (UserGuns.zhushouID == 0 && UserGuns.fushouID == 0)
        {
            PopupPanel.Ask(null, string.Empty, "请至少装备一把武器。");
        }
        else if (UserBo.ub.userPower < 2)
        {
            PopupPanel.Ask(this.gameObject, "BuPower", "您的体力不足，是否前去购买体力");
        }
        else if (gameID[2] == 10)
        {
            //抢地盘关卡
            SocketSend.SendMSG_603(UserBo.ub.userId, gameID[3]);
            // For the territory stage, QDPInGame sends the same message 10 as the normal path, but
            // only after message 603 succeeds.
            StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "QDPInGame"));
        }
        else
        {
            // attackType is stored before the request, so it holds the stage type whether or not
            // the reply succeeds.
            MessionControl.attackType = gameID[2];
            SocketSend.SendMSG_10_InGame(gameID[0], gameID[1], gameID[2], gameID[3], gameID[4], gameID[5], gameID[6], gameID[7]);
            StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoPlayMap"));
        }
    }
    /// <summary>
    /// Second step of the territory path; on failure, the retry restarts from Start_Click, so the
    /// checks run again.
    /// </summary>
    void QDPInGame(bool T)
    {
        if (T)
        {
            MessionControl.attackType = gameID[2];
            SocketSend.SendMSG_10_InGame(gameID[0], gameID[1], gameID[2], gameID[3], gameID[4], gameID[5], gameID[6], gameID[7]);
            StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoPlayMap"));
        }else
        {
            PopupPanel.Ask(this.gameObject, "Start_Click", "网络连接失败，是否重新连接？");
        }
    }
    //进入战斗场景
    void GoPlayMap(bool T)
    {
        if (T)
        {
            // The Loading scene loaded at the end of the success branch reads this scene name.
            Loading.SceneName = SelectMap.SceneID.ToString();
            start_main.scenename = "Battel";
            MessionControl.StartType = SelectMap.guankaID;
            // The rewards and goals of the stage the fight plays, for the result panel.
            LevelSelect.ForStage(SelectMap.guankaID);
            // Stores the current time in seconds as a string.
            PlayerPrefs.SetString("oldTime", ConventTime.GetNowTimeSeconds().ToString());
            // At teaching step 8, gun 1006 goes into slot 0 and the equipped guns are not copied.
            if (PlayerPrefs.GetInt("TeachStep") == 8)
            {
                //教学关卡使用固定武器
                PlayerControl.HERT[0] = (int)(ConfigOfGunBase.GunBase[1006].fire * (1f + EquipmentMain.addFire / 100f));
                PlayerControl.MOLDLEID[0] = ConfigOfGunBase.GunBase[1006].modeId;
                PlayerControl.BULLET[0] = ConfigOfGunBase.GunBase[1006].clips;
                PlayerControl.GUNID[0] = 1006;
                PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[1006].gunType;
            }
            else
            {
                //副手武器
                if (UserGuns.fushouID != 0)
                {
                    // The off hand fills index 1 and the main hand index 0. A slot whose id is 0
                    // leaves that index of the PlayerControl arrays unchanged.
                    PlayerControl.HERT[1] = (int)(ConfigOfGunBase.UserGunType[UserGuns.fushouID].fire * (1f + EquipmentMain.addFire / 100f));
                    PlayerControl.MOLDLEID[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].modeId;
                    PlayerControl.BULLET[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].clips;
                    PlayerControl.GUNID[1] = UserGuns.fushouID;
                    // gunType comes from GunBase, while damage, model and clips come from the
                    // user's own copy in UserGunType.
                    PlayerControl.GUNTYPE[1] = ConfigOfGunBase.GunBase[UserGuns.fushouID].gunType;
                }
                //主手武器
                if (UserGuns.zhushouID != 0)
                {
                    PlayerControl.HERT[0] = (int)(ConfigOfGunBase.UserGunType[UserGuns.zhushouID].fire * (1f + EquipmentMain.addFire / 100f));
                    PlayerControl.MOLDLEID[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].modeId;
                    PlayerControl.BULLET[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].clips;
                    PlayerControl.GUNID[0] = UserGuns.zhushouID;
                    PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[UserGuns.zhushouID].gunType;
                }
            }
            Application.LoadLevel("Loading");
        }else
        {
            PopupPanel.Ask(this.gameObject, "Start_Click", "网络连接失败，是否重新连接？");
        }
    }

    //购买体力
    void BuPower()
    {
        // Closes the prompt before Main_.Jinrutili is called.
        popupPanel.Close();
        Main_.Jinrutili();
    }

    //成就
    void ChengJiu()
    {
        SocketSend.SendMSG_26_Chengjiu(UserBo.ub.userId);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInChengJiu"));
    }
    //成就墙：msg 26 返回玩家已有成就后打开
    void GoInChengJiu(bool T)
    {
        // Unlike most handlers here, a failed reply only returns and offers no retry.
        if (!T) return;
        nowPageTag = "成就";
        bottom_.SetActive(false);
        if (wepon_menu.old_gun != null)
        {
            Destroy(wepon_menu.old_gun.gameObject);
        }
        Dipan_.SendMessage(DiPanControl.FunName, "Achievement");
    }

    //装备
    void ZhuangBei()
    {
        nowPageTag = "装备";
        bottom_.SetActive(false);
        if (wepon_menu.old_gun != null)
        {
            Destroy(wepon_menu.old_gun.gameObject);
        }
        // Unlike ChengJiu, this page opens without a server request.
        Dipan_.SendMessage(DiPanControl.FunName, "EquipmentMain");
    }

    //返回按钮
    public void Return_Click()
    {
        // Moves one level back from nowPageTag. On 首页 it reloads the Main scene. Top-level pages
        // return home by setting the tag and re-running Start. Nested pages reopen their parent,
        // some through a new server request. A tag with no case, such as 抢地盘, leaves the page as
        // it is.
        Debug.Log("nowPageTag:  " + nowPageTag);
        dataMes.text = string.Empty;
        switch (nowPageTag)
        {
            case "首页":
                Application.LoadLevel("Main");
                break;
            case "商城":
            case "成就":
            case "装备":
            case "关卡地图":
            case "PVP":
            case "主手仓库":
            case "副手仓库":
            case "升级":
            case "接受团队":
                nowPageTag = "首页";
                // Unlike the other page changes, this calls PanelOption by name with the string
                // "null".
                Dipan_.SendMessage("PanelOption", "null");
                Ro_Object.collider.enabled = true;
                Start();
                break;
            case "补给":
                nowPageTag = "商城";
                // Store_Click sets the tag to 商城 again itself and reopens the shop on category 1.
                Store_Click();
                break;
            case "装备部件":
                Dipan_.SendMessage(DiPanControl.FunName, "EquipmentMain");
                nowPageTag = "装备";
                break;
            case "个人排名":
            case "团队战":
                // Both PVP sub-pages go back to the PVP panel without a request.
                Dipan_.SendMessage(DiPanControl.FunName, "PVP");
                nowPageTag = "PVP";
                break;
            case "城市":
            case "查看团队":
                // Goes back through a new team request, so the team page shows fresh data.
                Tuandui();
                break;
            case "团队配置":
                // From team setup, the way back is the city panel.
                Citys();
                break;
            case "邀请好友":
                // Closing the invite list returns to creating a team.
                R3rd();
                break;
            case "排名奖励":
                // Closing the rank rewards sends the ranking request again.
                JingJi();
                break;
        }
    }

    //3D武器按钮点击完后调用
    void GUN_TYPE()
    {
        // Lays out one Gun_c clone per item of the GUNType category under GUNS, at x = 250 * i, so
        // item 2 sits at 500. On the shop page each clone gets the message
        // itemId_index_category_payType; for example, index 1 in category 3 gives
        // <itemId>_1_3_<payType>. A GUNType outside 1 to 4 lays out nothing.
        Ro_Object.collider.enabled = true;
        switch (GUNType)
        {
            case 1://近战
                if (nowPageTag == "商城")
                {
                    cunt_len = Mall.StoreGunType1.Count;
                }
                // cunt_len comes from the shop list only when nowPageTag is 商城.
                for (int i = 0; i < cunt_len; i++)
                {
                    Gun_clone = Instantiate(Gun_c) as GameObject;
                    // Recorded so that WeaponBtnShow can destroy the clone and Update can find it
                    // by index.
                    ClonesGuns.Add(Gun_clone);
                    Gun_clone.transform.parent = GUNS;
                    Gun_clone.transform.localScale = new Vector3(1f, 1f, 1f);
                    // z is -1 for every clone; only x changes with the index.
                    Gun_clone.transform.localPosition = new Vector3(250 * i + 0, 0, -1f);
                    if (nowPageTag == "商城")
                    {
                        Gun_clone.SendMessage("GetMessage", Mall.StoreGunType1[i].itemId + "_" + i + "_1_" + Mall.StoreGunType1[i].payType);
                    }
                }
                break;

            case 2://手枪
                if (nowPageTag == "商城")
                {
                    cunt_len = Mall.StoreGunType2.Count;
                }
                for (int i = 0; i < cunt_len; i++)
                {
                    Gun_clone = Instantiate(Gun_c) as GameObject;
                    ClonesGuns.Add(Gun_clone);
                    Gun_clone.transform.parent = GUNS;
                    Gun_clone.transform.localScale = new Vector3(1f, 1f, 1f);
                    Gun_clone.transform.localPosition = new Vector3(250 * i + 0, 0, -1f);
                    if (nowPageTag == "商城")
                    {
                        Gun_clone.SendMessage("GetMessage", Mall.StoreGunType2[i].itemId + "_" + i + "_2_" + Mall.StoreGunType2[i].payType);
                    }
                }
                break;

            case 3://冲锋枪
                if (nowPageTag == "商城")
                {
                    cunt_len = Mall.StoreGunType3.Count;
                }
                for (int i = 0; i < cunt_len; i++)
                {
                    Gun_clone = Instantiate(Gun_c) as GameObject;
                    ClonesGuns.Add(Gun_clone);
                    Gun_clone.transform.parent = GUNS;
                    Gun_clone.transform.localScale = new Vector3(1f, 1f, 1f);
                    Gun_clone.transform.localPosition = new Vector3(250 * i + 0, 0, -1f);
                    if (nowPageTag == "商城")
                    {
                        Gun_clone.SendMessage("GetMessage", Mall.StoreGunType3[i].itemId + "_" + i + "_3_" + Mall.StoreGunType3[i].payType);
                    }
                }
                break;

            case 4://步枪
                if (nowPageTag == "商城")
                {
                    cunt_len = Mall.StoreGunType4.Count;
                }
                for (int i = 0; i < cunt_len; i++)
                {
                    Gun_clone = Instantiate(Gun_c) as GameObject;
                    ClonesGuns.Add(Gun_clone);
                    Gun_clone.transform.parent = GUNS;
                    Gun_clone.transform.localScale = new Vector3(1f, 1f, 1f);
                    Gun_clone.transform.localPosition = new Vector3(250 * i + 0, 0, -1f);
                    if (nowPageTag == "商城")
                    {
                        Gun_clone.SendMessage("GetMessage", Mall.StoreGunType4[i].itemId + "_" + i + "_4_" + Mall.StoreGunType4[i].payType);
                    }
                }

                break;

            default:
                break;
        }

    }


    //武器按钮顺序显示
    void WeaponBtnShow()
    {
        //移除对象列表
        if (ClonesGuns.Count > 0)
        {
            // Destroy removes the objects only at the end of the frame, but Clear empties the list
            // at once, so indexes restart at 0 for the new clones.
            for (int i = 0; i < ClonesGuns.Count; i++)
            {
                Destroy(ClonesGuns[i]);

            }
            ClonesGuns.Clear();
        }

        //归零展示面板以及武器内核的位置
        SP.target = new Vector3(0, 0, 0);
        // Resetting SP.target to 0 also moves Update's selection. If loc was -500, the next Update
        // sees 0 and selects clone 0 of the new category. If loc was already 0, no change is seen.
        Dragobject_.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        Dragobject_.transform.localPosition = new Vector3(0, 0, 0);

        // Buttons are changed only when a weapon model exists. Buttons 1 and 2 are the hand
        // buttons, and buttons 9 and 10 are shown only in the shop.
        if (wepon_menu.old_gun != null)
        {
            switch (nowPageTag)
            {
                case "主手仓库":
                    weapon_Equip[1].SetActive(true);
                    weapon_Equip[2].SetActive(false);
                    weapon_Equip[9].SetActive(false);
                    weapon_Equip[10].SetActive(false);
                    break;
                case "副手仓库":
                    weapon_Equip[1].SetActive(false);
                    weapon_Equip[2].SetActive(true);
                    weapon_Equip[9].SetActive(false);
                    weapon_Equip[10].SetActive(false);
                    break;
                case "商城":
                    weapon_Equip[1].SetActive(false);
                    weapon_Equip[2].SetActive(false);
                    weapon_Equip[9].SetActive(true);
                    weapon_Equip[10].SetActive(true);
                    break;
            }
        }
    }

    //购买枪械    金砖购买
    void Btn_Gold()
    {
        // Compares gold bars with the gold price of the item under the scroll. A shortfall offers
        // ChongGold instead of the purchase.
        if (UserBo.ub.userVRmb < 当前武器.goldbuy_)
        {
            PopupPanel.Ask(this.gameObject, "ChongGold", "你的金砖数量不足,是否需要前去购买金砖?");
        }
        else
        {
            buytype = 1;
            PopupPanel.Ask(this.gameObject, "Buygun", "是否要购买枪?");
        }
    }

    //购买枪
    void Buygun()
    {
        // Buy flow: Btn_Gold or Btn_Money asks for confirmation, this method sends message 23 for
        // gunId, HadBuy reads the reply and raises buyFlag, and Update then deducts the price.
        SocketSend.SendMSG_23_gunBuy(gunId, UserBo.ub.userId);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "HadBuy"));
    }
    
    /// <summary>
    /// T tells whether a reply arrived; SocketReceive.issucceed tells whether the purchase went
    /// through. The cash sound plays in both cases.
    /// </summary>
    void HadBuy(bool T)
    {
        if (T)
        {
            //播放购买音效
            GameObject.Find("AudioCash").transform.audio.Play();
            D3camare.SetActive(true);
            //状态发回来了购买成功  会产生枪械
            if (SocketReceive.issucceed)
            {
                // Registers the gun with ConfigOfGunBase before Update deducts the price and
                // refreshes the item.
                ConfigOfGunBase.BuyGun(gunId);
                //刷新本枪械
                buyFlag = true;
            }

        }
    }

    //购买枪械    金币购买
    void Btn_Money()
    {
        // Same check as Btn_Gold, made against cash and the item's cash price.
        if (UserBo.ub.userMoney < 当前武器.moneybuy_)
        {
            PopupPanel.Ask(this.gameObject, "Chongcash", "你的钞票数量不足，是否要去兑换钞票?");

        }
        else
        {
            buytype = 2;
            PopupPanel.Ask(this.gameObject, "Buygun", "是否要购买枪?");
        }
    }

    //关闭装备列表
    void CloseGunList()
    {
        // Undoes ShowGun: the list rows are destroyed, and the 3D camera and character come back.
        ChangeGun.SetActive(true);
        UserGunList.SetActive(false);
        //销毁列表
        foreach (Transform child in gungrid.transform)
        {
            Destroy(child.gameObject);
        }
        D3camare.SetActive(true);
        Ro_Object.SetActive(true);
    }

    //转移枪械成功
    void ZhuanBeiChengG(bool T)
    {
        // Handles the equip reply. It clears the list as CloseGunList does, then moves gunId into
        // the slot held in Location and sends ZhuShou or FuShou to refresh the model.
        if (T)
        {
            ChangeGun.SetActive(true);
            UserGunList.SetActive(false);
            //销毁列表
            foreach (Transform child in gungrid.transform)
            {
                Destroy(child.gameObject);
            }
            D3camare.SetActive(true);
            Ro_Object.SetActive(true);
            //根据位置模型替换
            switch (Location)
            {
                // If the gun was in the other slot, that slot is emptied first, so one gun never
                // holds both. For example, with gun 5 in the off hand, equipping it to the main
                // hand sets fushouId to 0 and gun 5's location to 0. The old main gun's location
                // is reset, and gun 5 then gets location 1.
                case 1://主手位置
                    if (ChangeWeaponMenu.fushouId == gunId)
                    {
                        ConfigOfGunBase.UserGunType[ChangeWeaponMenu.fushouId].location = 0;
                        ChangeWeaponMenu.fushouId = 0;
                    }
                    if (ChangeWeaponMenu.zhushouId != 0)
                    {
                        ConfigOfGunBase.UserGunType[ChangeWeaponMenu.zhushouId].location = 0;
                    }
                    ChangeWeaponMenu.zhushouId = gunId;
                    ChangeWeaponMenu.zhutype = ConfigOfGunBase.GunBase[gunId].gunType;
                    ConfigOfGunBase.UserGunType[gunId].location = 1;
                    ChangeWeapon.SendMessage("ZhuShou");
                    break;
                case 2://副手位置
                    if (ChangeWeaponMenu.zhushouId == gunId)
                    {
                        ConfigOfGunBase.UserGunType[ChangeWeaponMenu.zhushouId].location = 0;
                        ChangeWeaponMenu.zhushouId = 0;
                    }
                    if (ChangeWeaponMenu.fushouId != 0)
                    {
                        ConfigOfGunBase.UserGunType[ChangeWeaponMenu.fushouId].location = 0;
                    }
                    ChangeWeaponMenu.fushouId = gunId;
                    ChangeWeaponMenu.futype = ConfigOfGunBase.GunBase[gunId].gunType;
                    ConfigOfGunBase.UserGunType[gunId].location = 2;
                    ChangeWeapon.SendMessage("FuShou");
                    break;
                default:
                    break;

               
            }
            // Set only after the slots and locations are updated.
            ChangeWeaponMenu.showgun = true;
        }
    }

    //显示枪械
    void ShowGun(int location)
    {
        // Stored for ZhuanBeiChengG, which reads it when the equip reply comes back.
        Location=location;
        switch (Location)
        {
            case 1:
                ChangeWeapon.SendMessage("ZhuShou");
                break;
            case 2:
                ChangeWeapon.SendMessage("FuShou");
                break;
            default:
                break;
        }
        ChangeGun.SetActive(false);
        UserGunList.SetActive(true);
        //生成列表子项
        foreach (int key in ConfigOfGunBase.UserGunType.Keys)
        {
            // One list row is created per gun the user owns, and GetMes passes that gun's key to
            // the row.
            clone = Instantiate(gunitem) as GameObject;
            clone.transform.parent = gungrid.transform;
            clone.transform.localPosition = new Vector3(0f, 0f, 0f);
            clone.transform.localScale = new Vector3(1f, 1f, 1f);
            clone.SetActive(true);
            clone.SendMessage("GetMes", key);
        }
        // The 3D camera and character stay hidden while the list is open; CloseGunList and
        // ZhuanBeiChengG show them again.
        D3camare.SetActive(false);
        Ro_Object.SetActive(false);
        //刷新表
        gungrid.Reposition();
        // The grid is laid out first, then the scroll view is reset so it starts at the beginning
        // of the new rows.
        gungrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Unity calls this before the application exits, so the socket is closed from here.
    /// </summary>
    private void OnApplicationQuit()
    {
        //玩家退出游戏
        MySocket.DicConnect();
    }
    void Update()
    {
        // The shop list scrolls left, so SP.target.x is 0 or negative. A change in its rounded
        // value selects the clone at index -loc / 250; for example, target x -750 gives loc -750
        // and clone 3.
        if(cando && loc!= Mathf.RoundToInt(SP.target.x))
        {
            loc = Mathf.RoundToInt(SP.target.x);
            当前武器 = ClonesGuns[-loc / 250].GetComponent<OnPre>();
            当前武器.ShowMessage();
            gunId =当前武器.gunId;
            // Shows the model of the newly selected gun, as GUNType1_Click does for the first
            // item.
            wepon_menu.ChangeGunShow(gunId,0);
        }


        //出售武器成功消息
        if (SellSeccess)
        {
            //埋点
            Mes.Add("枪ID",gunId.ToString());
            Mes.Add("名称",ConfigOfGunBase.GunBase[gunId].gunName);
            TalkingDataGA.OnEvent("出售枪", Mes);
            Mes.Clear();

            // A sold gun leaves any slot that held it, so neither slot id points to it any more.
            if (ChangeWeaponMenu.zhushouId == gunId)
            {
                ChangeWeaponMenu.zhushouId = 0;
            }
            if (ChangeWeaponMenu.fushouId == gunId)
            {
                ChangeWeaponMenu.fushouId = 0;
            }
            // Outside the shop the clones are destroyed; in the shop the current item is refreshed
            // instead.
            if (nowPageTag != "商城")
            {
                //移除对象列表
                for (int i = 0; i < ClonesGuns.Count; i++)
                {
                    Destroy(ClonesGuns[i]);

                }
                ClonesGuns.Clear();
            }

            else
            {
                //商城出售刷新当前购买枪械
                当前武器.ShowMessage();
            }
            // Cleared so that one sale is handled only once.
            SellSeccess = false;
        }

        //购买物品
        if (buyFlag)
        {
            Debug.Log("购买了枪:" + ConfigOfGunBase.GunBase[gunId].gunName);
            //埋点
            Mes.Add("枪ID", gunId.ToString());
            Mes.Add("名称", ConfigOfGunBase.GunBase[gunId].gunName);

            // The amount is deducted from gold bars when popMes.buytype is 1 and from cash when it
            // is 2. Any other value deducts nothing and sends no event, but Mes is still cleared.
            if (popMes.buytype == 1)
            {
                UserBo.ub.userVRmb -= 当前武器.goldbuy_;
                Mes.Add("所用金砖", 当前武器.goldbuy_.ToString());
                TalkingDataGA.OnEvent("购买枪支", Mes);
            }
            else if (popMes.buytype == 2)
            {
                UserBo.ub.userMoney -= 当前武器.moneybuy_;
                Mes.Add("所用钞票", 当前武器.moneybuy_.ToString());
                TalkingDataGA.OnEvent("购买枪支", Mes);
            }
            Mes.Clear();
            当前武器.ShowMessage();
            // Cleared so that one purchase is deducted only once.
            buyFlag = false;
        }
	}

    //比赛按钮点击后
    void BiSai_Click()
    {
        bottom_.SetActive(false);
        ChangeGun.SetActive(false);

        if (wepon_menu.old_gun != null)
        {
            Destroy(wepon_menu.old_gun.gameObject);
        }
        // The character's collider stays off while the PVP panel is shown.
        Ro_Object.collider.enabled = false;
        nowPageTag = "PVP";
        Dipan_.SendMessage(DiPanControl.FunName, "PVP");

    }

    //个人竞技
    public void JingJi()
    {
        SocketSend.SendMSG_103(UserBo.ub.userId, 2);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInJingji"));
    }
    //进入竞技界面
    void GoInJingji(bool T)
    {
        if (T)
        {
            // Return_Click goes back from this tag to the PVP panel.
            nowPageTag = "个人排名";
            Dipan_.SendMessage(DiPanControl.FunName, "PVP_JJpm");
        }else
        {
            PopupPanel.Ask(this.gameObject, "JingJi", "网络连接失败，是否重新连接？");
        }
    }

    //个人竞技排名奖励信息
    void ChaKanPaiming()
    {
        // No request is sent here; leaving this page calls JingJi, which loads the ranking again.
        nowPageTag = "排名奖励";
        Dipan_.SendMessage(DiPanControl.FunName, "PVP_pmck");
    }

    //团队
    public void Tuandui()
    {
        SocketSend.SendMSG_301(UserBo.ub.userId, 0);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInTuandui"));
    }
    //进入团队界面
    void GoInTuandui(bool T)
    {
        if (T)
        {
            // Return_Click goes back from this tag to the PVP panel.
            nowPageTag = "团队战";
            Dipan_.SendMessage(DiPanControl.FunName, "PVP_T_own");
        }else
        {
            PopupPanel.Ask(this.gameObject, "Tuandui", "网络连接失败，是否重新连接？");
        }
    }
    //城市
    public void Citys()
    {
        nowPageTag = "城市";
        Dipan_.SendMessage(DiPanControl.FunName, "PVP_T_citys");
    }

    //创建团队
    public void R3rd()
    {
        // The PVP_T_3rd panel is also opened with nowtype "jieshou" by ShowTeamP and "chakan" by
        // ShowCha, so nowtype chooses its mode.
        nowPageTag = "团队配置";
        Team3rd.nowtype = "new";
        Dipan_.SendMessage(DiPanControl.FunName, "PVP_T_3rd");
    }
    //我的团队
    public void M3rd()
    {
        SocketSend.SendMSG_303(UserBo.ub.userId, MsgCheck.MissionID);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "ShowTeamP"));
    }
    void ShowTeamP(bool t)
    {
        if (t)
        {
            // Every home page element is hidden before the team panel opens, because this can be
            // reached from any page.
            bottom_.SetActive(false);
            task.SetActive(false);
            leUp.SetActive(false);
            weaponLabel.SetActive(false);
            GunsObject.SetActive(false);
            //武器隐藏
            if (wepon_menu.old_gun != null)
            {
                Destroy(wepon_menu.old_gun.gameObject);
            }
            nowPageTag = "接受团队";
            Team3rd.nowtype = "jieshou";
            Dipan_.SendMessage(DiPanControl.FunName, "PVP_T_3rd");
        }else
        {
            PopupPanel.Ask(this.gameObject, "M3rd", "网络连接失败，是否重新连接？");
        }
    }

    //请求好友列表
    public void AllFriend(string type)
    {
        // Stored for GoInFriend, where only "邀请" changes the page tag.
        friendtype = type;
        SocketSend.SendMSG_18(string.Empty, UserBo.ub.userId, 6, 0);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInFriend"));
    }
    void GoInFriend(bool T)
    {
        if (T)
        {
            switch (friendtype)
            {
                case "邀请":
                    nowPageTag = "邀请好友";
                    break;
                default:
                    break;
            }
            Dipan_.SendMessage(DiPanControl.FunName, "FriendShow");
        }else
        {
            PopupPanel.Ask(this.gameObject, "AllFriend", "网络连接失败，是否重新连接？");
        }
    }

    //抢地盘
    public void Territory()
    {
        //发送请求
        SocketSend.SendMSG_602(UserBo.ub.userId);

        // Start also calls this when it rebuilds the territory page.
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoinDipan"));
    }
    void GoinDipan(bool T)
    {
        if (T)
        {
            nowPageTag = "抢地盘";
            Dipan_.SendMessage(DiPanControl.FunName, "maps");
        }else
        {
            PopupPanel.Ask(this.gameObject, "Territory", "网络连接失败，是否重新连接？");
        }
    }

    //查看团队任务
    public void ChaKan(int missionID)
    {
        //发送请求
        SocketSend.SendMSG_303(UserBo.ub.userId, missionID);

        // The same team panel as R3rd, opened in the "chakan" mode by ShowCha.
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "ShowCha"));
    }

    void ShowCha(bool T)
    {
        if (T)
        {
            nowPageTag = "查看团队";
            Team3rd.nowtype = "chakan";
            Dipan_.SendMessage(DiPanControl.FunName, "PVP_T_3rd");
        }else
        {
            PopupPanel.Ask(this.gameObject, "ChaKan", "网络连接失败，是否重新连接？");
        }
    }

    //显示技能
    void ShowSkill()
    {
        SocketSend.SendMSG_60(UserBo.ub.userId);
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "HadSkill"));
    }
    void HadSkill(bool T)
    {
        if (T)
        {
            // Only a successful reply opens the skill box.
            skillobj.SetActive(true);
        }
        else
        {
            PopupPanel.Ask(this.gameObject, "ShowSkill", "网络连接失败，是否重新连接？");
        }
    }

    //显示合成
    void ShowHeCheng(string str)
    {
        // "show" plays the tween forward and asks for details. "close" plays it backward. Any
        // other string does nothing.
        switch (str)
        {
			case "show":
				Hecheng.Play(true);
				Hecheng.transform.SendMessage("ShowDetail");
				break;
			case "close":
				Hecheng.Play(false);
				break;
			case "hecheng":
				break;                
			default:
				break;
		}
    }

    //大本营
    void DaBenY()
    {
        // Same pattern as GoPlayMap: the Loading scene reads SceneName.
        Loading.SceneName = "map";

        Application.LoadLevel("Loading");
    }

    //显示活动界面
    void HUODONG(int sta)
    {
        // 0 restores the home page objects; any other value hides them and shows the event page.
        if (sta == 0)
        {
            Top_.SetActive(true);
            bottom_.SetActive(true);
            ChangeGun.SetActive(true);
            Ro_Object.SetActive(true);
            Huodong.SetActive(false);
            D3camare.SetActive(true);           
        }
        else
        {
            Top_.SetActive(false);
            bottom_.SetActive(false);
            ChangeGun.SetActive(false);
            Ro_Object.SetActive(false);
            Huodong.SetActive(true);
            D3camare.SetActive(false);  
        }       
    }
}
