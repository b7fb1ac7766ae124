/*
 * Shows the player's stats from UserBo.ub and a countdown. On enable it treats surplusTime as a
 * deadline on the Time.realtimeSinceStartup clock and starts Upd. Upd ticks every second: it
 * redraws the remaining time, adds a power point at each 720-second mark and refreshes the power
 * bar. Start picks one random line from GameLogicCommon.namesay split on '-'.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleInfoPanel : MonoBehaviour
{

	public UITexture Rolepic ;			//角色头像
	public UILabel[] roleInfor;			//角色社会属性标签
	public UISlider _Enrege;			//耐力条
	public UISlider _Power;				//战力条
	private UserBo userinfo;			//获取从服务器发送过来的角色社会属性包
	public UISprite EnPic;
	public UISprite PowPic;
	public UILabel chattochat;
	public GameObject MyInfo;
    public UILabel friendNum;
    public 	GameObject buttons;
    public ShowRoleInfo showRoleInfo;
    public UILabel timeLabel;
    private int mytimenum;
    private int updateTime;

    /// <summary>
    /// The loop checks the deadline before each one-second wait. The tick that passes the deadline
    /// still shows the blank text, and the loop then ends. A power point is added only on a tick
    /// whose remaining time is an exact multiple of 720, such as 1440, 720 or 0.
    /// </summary>
    IEnumerator Upd()
    {
        while (mytimenum >= updateTime)
        {
            yield return new WaitForSeconds(1);
            updateTime = (int)Time.realtimeSinceStartup;
            TimeShow(mytimenum-updateTime);
            if ((mytimenum-updateTime)%720==0)
            {
                UserBo.ub.userPower++;
            }
            showPow();
        }
    }
    private int timenum;
    /// <summary>
    /// Splits the seconds into single digits. For example, 3725 gives hour_1 1, minutes 0 and 2,
    /// and seconds 0 and 5, which shows as 01:02:05, while 45 shows as 00:00:45. The tens-of-hours
    /// value is num / 36000, so 100 hours or more gives a wider field.
    /// </summary>
    void TimeShow(int num)
    {
        if (num<=0)
        {
            timeLabel.text = "  ";
        }
        else if (num > 0 && num  < 60)
        {
            sec_1 = num % 10;
            sec_10 = num / 10;
            timeLabel.text = "00:00:" + sec_10 + sec_1;
        }
        else if (num< 3600&&num>=60)
        {
            sec_1 = num % 10;
            sec_10 = num % 60 / 10;
            min_1 = num / 60 % 10;
            min_10 = num / 60 / 10;
            timeLabel.text = "00:" + min_10 + min_1 + ":" + sec_10 + sec_1;

        }
        else
        {
            sec_1 = num % 10;
            sec_10 = num % 60 / 10;
            min_1 = num % 3600 / 60 % 10;
            min_10 = num % 3600 / 60 /10;
            hour_1 = num / 3600 % 10;
            hour_10 = num / 36000;
            timeLabel.text = hour_10.ToString() + hour_1 + ":" + min_10 + min_1 + ":" + sec_10 + sec_1;

        }
        
    }
	void Start () {
		firstArr=GameLogicCommon.namesay.Split('-');
		showChatToChat();
        showRoleInfo.transform.localScale = new Vector3(ScreenWide.dis_wh.y, ScreenWide.dis_wh.y, 1);
	}

	void OnEnable()
	{
		userinfo = new UserBo ();		//实例化类
        
		userinfo = UserBo.ub;			//获取
        updateTime = (int)Time.realtimeSinceStartup;
        mytimenum = (int)UserBo.ub.surplusTime;
        TimeShow(mytimenum-updateTime);
        if (mytimenum <= updateTime)
        {
            timeLabel.text = "  ";
        }
        StartCoroutine(Upd());
		ShowInfo ();
        if (buttons != null)
        {
            buttons.SetActive(true);
        }
        // Both axes use dis_wh.y so the panel scales uniformly.
        transform.localScale = new Vector3(ScreenWide.dis_wh.y, ScreenWide.dis_wh.y, 1);
        friendNum.text = UserBo.ub.roster + "/" + UserBo.ub.maxRoster;
	}
	private void ShowInfo()
	{
		// roleInfor needs at least eight labels. Indices 0, 1, 4 and 5 are set here, 2 and 6 hold
		// energy, and 3 and 7 hold power.
		roleInfor [0].text = userinfo.userLv.ToString ();		//等级
		roleInfor [1].text = userinfo.userName.ToString ();		//名称
		roleInfor [4].text = userinfo.userMoney.ToString ();	//金币
		roleInfor [5].text = userinfo.userVRmb.ToString ();		//点卡
        Resources.UnloadUnusedAssets();
        showEng();
	}
    void showEng()
    {
        // With zero energy, label 2 shows current/max and label 6 is left unchanged. Otherwise the
        // bar is the ratio, so 30 of 60 gives 0.5.
        if (userinfo.userEnergy==0)
        {
            timeLabel.text = "  ";
            _Enrege.sliderValue = 0;
            roleInfor[2].text = userinfo.userEnergy + "/" + userinfo.userMEnergy;
         } 
        else 
        {
            roleInfor [2].text = userinfo.userEnergy.ToString ();	//当前耐力	
            roleInfor[6].text = userinfo.userMEnergy.ToString();	//最大耐力
            _Enrege.sliderValue = (float)userinfo.userEnergy / userinfo.userMEnergy;	//当前耐力/最大耐力得出的数值
        }
			
        }
    void showPow()
    {
        //战力 同上
        if (userinfo.userPower==0) {
            _Power.sliderValue = 0;
            roleInfor[3].text = userinfo.userPower.ToString();
            roleInfor[7].text = userinfo.userMPower.ToString();
        } else {
            // The cast makes the division floating point, so 50 of 200 gives 0.25 rather than 0.
            _Power.sliderValue = (float)userinfo.userPower / userinfo.userMPower; 
            roleInfor [3].text = userinfo.userPower.ToString ();
            roleInfor[7].text =userinfo.userMPower.ToString();
        }
        
    }
	/// <summary>
	/// The panel is activated before _roleStart so its labels are filled while it is visible.
	/// </summary>
	private void showRoleInfo_click()
	{
        
		MyInfo.SetActive (true);
        showRoleInfo._roleStart();

	}

	private string[] firstArr;
	private void showChatToChat()
	{
		// Random.Range with int arguments excludes the upper bound, so every index in firstArr can
		// be chosen.
		chattochat.text = firstArr[Random.Range(0, firstArr.Length)];
	}
	public UIFont font;
	private void active_click()
	{
	}
    private int hour_10;
    private int hour_1;
    private int min_1;
    private int min_10;
    private int sec_10;
    private int  sec_1;
}
