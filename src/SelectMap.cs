/*
 * Picks the player's stage difficulty tier and sets up the stage-selection screen. OnEnable finds
 * the tier whose level range holds the player's level and stores it in the static nowClassLv.
 * Start sizes the panel to the screen, selects the player's current main-line stage, and may show
 * a grenade purchase prompt or a gun offer for TgunId. ZhuXian and ZhiXian record the chosen
 * stage, its reward ids and amounts, and ChangeMenu.gameID in static fields, then activate
 * shows[1].
 */
using UnityEngine;

public class SelectMap : MonoBehaviour {

    public static  int taskType;//任务类型 1主线  3支线
    public static int nowGuanka=1;//传入游戏场景的关卡id
    public static  int  SceneID;//照片墙图片ID
    public static int guankaID;//点击关卡的ID
    public static int Getmoney;
    public static int GetExp;

    public GameObject[] shows;
    public UIPanel panel;
    private float point = 0;

    void OnEnable()
    {
        for (int i = 0; i < ClassLv.classlv.Count; i++)
        {
            // Both bounds are inclusive and the first matching tier wins because of the break; if
            // no tier matches, nowClassLv keeps its previous value.
            if ((ClassLv.classlv[i].minLv <= UserBo.ub.userLv) && (ClassLv.classlv[i].maxLv >= UserBo.ub.userLv))
            {
                nowClassLv = ClassLv.classlv[i].classLv;
                Debug.Log("   玩家等级   " + UserBo.ub.userLv + "   关卡级别    " + nowClassLv);
                break;
            }
        }
        Debug.Log(ClassLv.classlv.ToString());
    }
    void Start()
    {
        // The panel height is scaled from 550 of a 640 reference height; at a height of 1280,
        // basis is 1100 and the panel is shifted down by (1280 - 1100) * 0.5 = 90.
        float basis = 550 * Screen.height / 640f;
        panel.SetRect(0, -(Screen.height - basis) *0.5f, Screen.width, basis);
        int gkID = UserBo.ub.userDramaId;
        taskType = 1;
        nowGuanka = gkID;
		Debug.Log(gkID+"   zhuxianID");
        // The prompt is considered only after tutorial step 12, and only when the gap since the
        // stored oldTime, divided by 1000, exceeds 86400 (one day in seconds).
        if (PlayerPrefs.GetInt("TeachStep") > 12 && (ConventTime.GetNowTimeSeconds() - long.Parse(PlayerPrefs.GetString("oldTime") + string.Empty)) / 1000 > 86400)
        {
            // Either stock below 1 is enough to show the purchase prompt.
            if (PlayerPrefs.GetInt("GrenableNum") < 1 || PlayerPrefs.GetInt("BloodNum") < 1)
            {
                BuyGrenade.SetActive(true);

            }
        }
        // The gun offer appears only when an id is set, that gun is not already a key in
        // UserGunType, and the tutorial is past step 13.
        if (TgunId != 0 && !ConfigOfGunBase.UserGunType.ContainsKey(TgunId) && PlayerPrefs.GetInt("TeachStep") > 13)
        {
            TgunName.text = ConfigOfGunBase.GunBase[TgunId].gunName;
            Tnum.text = ConfigOfGunBase.GunBase[TgunId].payGold.ToString();
            Tgunpic.mainTexture = Resources.Load("gunspic/" + ConfigOfGunBase.GunBase[TgunId].picId) as Texture2D;
            Tgun.SetActive(true);

        }
    }
    public static int nowClassLv;//当前关卡级别ID

    public GameObject BuyGrenade;


    //用来出现的
    public GameObject Tgun;
    public UITexture Tgunpic;
    public UILabel TgunName;
    public UILabel Tnum;
    public static int TgunId;
    public static int rewardid;
    /// <summary>
    /// Clearing TgunId keeps Start from showing the same offer again.
    /// </summary>
    private void CloseT()
    {
        Tgun.SetActive(false);
        TgunId = 0;
    }

    private void BuyT()
    {
        // The price is compared against userVRmb, and the purchase is refused with a message when
        // the balance is smaller.
        if (UserBo.ub.userVRmb < ConfigOfGunBase.GunBase[TgunId].payGold)//钱不够 
        {
            PopupPanel.Ask(null, string.Empty, "你的金砖数量不足.");
            return;
        }
        ConfigOfGunBase.BuyGun(TgunId);
        Tgun.SetActive(false);
        TgunId = 0;
    }

    #region 打开关卡
    private void ZhuXian(int zhuxianID)
    {
        taskType = 1;
        nowGuanka = zhuxianID;//传入游戏场景的关卡id
        rewardid = GameInfo.DicGameInfo[zhuxianID].rewardId;
        GetExp = Reward.rewardExp[rewardid].rewardNum;
        Getmoney = Reward.rewardCash[rewardid].rewardNum;
        // The third entry is 1 for main-line here and 2 in ZhiXian; the first entry is
        // userDramaId, not the id passed in.
        ChangeMenu.gameID = new int[8] { UserBo.ub.userDramaId, UserBo.ub.userId, 1, 0, 0, 0, 0, 0 };
        shows[1].SetActive(true);
    }
    private void ZhiXian(int zhixianID)
    {
        // Same steps as ZhuXian, but with task type 3.
        taskType = 3;
        nowGuanka = zhixianID;//传入游戏场景的关卡id
        rewardid = GameInfo.DicGameInfo[zhixianID].rewardId;
        GetExp = Reward.rewardExp[rewardid].rewardNum;
        Getmoney = Reward.rewardCash[rewardid].rewardNum;
        ChangeMenu.gameID = new int[8] { UserBo.ub.userDramaId, UserBo.ub.userId, 2, 0, 0, 0, 0, 0 };
        shows[1].SetActive(true);
    }

    private void ShangJin(int shangjinID)
    {
    }
    #endregion
}
