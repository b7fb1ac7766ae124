/*
 * Runs a login panel as a chain of server requests. On enable it colours each platform icon by its
 * binding state, then after half a second sends request 100 with the device identifier.
 * ShuJuQingQiu.QingQiu then invokes a named callback on this GameObject: LogInGame, JinRuYouXi,
 * GetZhangHao or login_succes, and each one picks the next panel or request. Weibo login is polled
 * in Update once SendSinaWeibo sets Ask. When the chosen platform reports bound, stored
 * credentials pass through GetZhangHao, SendUserInfo and DengLu. Static fields carry results
 * between this panel and the socket code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DengLuDaQu : MonoBehaviour
{
    public UILabel userName;
    //输入的角色密码
    public UIInput Password;
    public GameObject username_;
    public GameObject mima_;

    public GameObject Obj_;
    public GameObject label_;

    public static int dengLuType;

    /// <summary>
    /// login_succes copies authorize_ into authorize only when result_ is 1.
    /// </summary>
    public static string authorize = string.Empty;
    public static string authorize_ = string.Empty;

    /// <summary>
    /// Index 0 is Sina and index 1 is Tencent. The same index is used for icons and nownum, so
    /// icons needs at least two entries.
    /// </summary>
    private OpenPlatformBase[] platforms;

    void OnEnable()
    {

        Obj_.SetActive(false);
        label_.collider.enabled = false;

        platforms = new OpenPlatformBase[2];
        platforms[0] = SinaWeibo.instance;
        platforms[1] = TencentWeibo.instance;
        // PlayerPrefs.GetInt returns 0 for a missing key, so Sina is selected until another
        // platform has logged in.
        nownum = PlayerPrefs.GetInt("DengLuNum");
        for (int i = 0; i < platforms.Length; i++)
        {
            if (platforms[i].IsBinded)
            {
                icons[i].color = Color.white;
            }
            else
            {

                icons[i].color = Color.gray;
            }
        }
        // Starts the request chain; its callback is LogInGame.
        StartCoroutine(DoYield(100));
    }
    public UILabel tex;
    public GameObject Closed;
    /// <summary>
    /// T is the outcome of request 100. On success, SocketReceive.issucceed chooses between request
    /// 102 and the character-creation panel. On failure, OnEnable runs again, which resets the
    /// icons and resends request 100.
    /// </summary>
    private void LogInGame(bool T)
    {
        if (T)
        {
            if (SocketReceive.issucceed)
            {

                StartCoroutine(DoYield(102));
            }
            else
            {
                transform.parent.SendMessage(PanelControl.FunName, "Panel_chuangjianjuese");

            }
        }
        else
        {
            OnEnable();
        }
    }

    /// <summary>
    /// Waits 0.5 seconds, then sends the request for type_ and sets start_logic.jindu to 3 or 4.
    /// Any type_ other than 100 or 102 does nothing after the wait.
    /// </summary>
    IEnumerator DoYield(int type_)
    {
        yield return new WaitForSeconds(0.5f);
        switch (type_)
        {
            case 100:
                start_logic.jindu = 3;
                if (Localization.language == "中文")
                {
                    tex.text = "正在加载用户数据……";
                }
                else
                {
                    tex.text = "Processing UserData……";
                }
                SocketSend.SendMSG_100(SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "LogInGame"));
                break;
            case 102:
                start_logic.jindu = 4;
                SocketSend.SendMSG_102(SystemInfo.deviceUniqueIdentifier);
                StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "JinRuYouXi"));
                break;
        }
    }

    /// <summary>
    /// A failure schedules request 102 again, so this retries every half second until T is true.
    /// </summary>
    void JinRuYouXi(bool T)
    {
        if (T)
        {
            this.transform.parent.parent.parent.SendMessage("ShowMenu");
        }
        else
        {
            StartCoroutine(DoYield(102));
        }
    }

    //登入微博账号
    private void SendSinaWeibo(int num)
    {
        // nownum is stored before authorizing so that Update polls the right platform.
        nownum = num;
        // A platform that is already bound is logged out first, so Authorize always starts from an
        // unbound state. Both branches then set Ask.
        if (platforms[num].IsBinded)
        {
            
            switch (num)
            {
                case 0:
                    platforms[0].Logout();
                    break;
                case 1:
                    platforms[1].Logout();
                    break;
                default:
                    break;
            }
            Ask = true;
            platforms[num].Authorize();
        }
        else
        {
           
            Ask = true;
            platforms[num].Authorize();
        }
    }
    //登录完成
    private bool Ask = false;
    private void Update()
    {
        if (Ask)
        {
            Debug.Log("Ask true");
            // Nothing happens until the platform reports bound. The other platform is then logged
            // out so that only one stays bound, the index is saved, and Ask is cleared so this
            // block runs once per login.
            if (platforms[nownum].IsBinded)
            {
                for (int i = 0; i < platforms.Length; i++)
                {
                    if (i != nownum)
                    {
                        platforms[i].Logout();
                    }
                }
                Debug.Log("login  seccess");
                icons[nownum].color = Color.white;
                PlayerPrefs.SetInt("DengLuNum", nownum);
                Ask = false;
                Closed.SetActive(true);
                SocketSend.SendMSG46(PlayerPrefs.GetString("Wzhanghao"));
                StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GetZhangHao"));
            }
        }
    }
    //获取账号名称
    private void GetZhangHao()
    {
        // The name comes from PlayerPrefs and the password from the static mima. DengLu runs after
        // a 0.5-second delay.
        userName.text = PlayerPrefs.GetString("Wzhanghao");
        Password.text = mima;
        StartCoroutine(SendUserInfo());
    }
    //登录账号
    private void DengLu()
    {
        SocketReceiveRespond.denglu = this;
        string n = userName.text;
        string w = Password.value;
        // Accepts names of 3 to 32 characters and passwords of 3 to 16 characters. A 2-character
        // name, for example, is rejected before anything is sent.
        if (userName.text.Length < 3 || userName.text.Length > 32)
        {
            PopupPanel.Ask(null, string.Empty, "账号必须在6位到16位之间");
        }
        else if (Password.value.Length < 3 || Password.value.Length > 16)
        {

            PopupPanel.Ask(null, string.Empty, "密码必须在6位到16位之间");
        }
        else
        {
            // Inputs are disabled and greyed while the request is pending. login_succes or back
            // restore them.
            username_.collider.enabled = false;
            mima_.collider.enabled = false;
            userName.color = new Color(0.5f, 0.5f, 0.5f, 1);
            Password.activeTextColor = new Color(0.5f, 0.5f, 0.5f, 1);
            SocketSend.SendMSG_7_login(n, w);
            StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "login_succes"));
        }

    }

    private void TuiChu()
    {
        PopupPanel.Ask(this.gameObject, "QuitGame", "确定要退出游戏吗？");
    }

    IEnumerator SendUserInfo()
    {
        yield return new WaitForSeconds(0.5f);
        DengLu();
    }
    public static string zhanghao = string.Empty;
    public static string mima = string.Empty;
    /// <summary>
    /// Starts at -1. login_succes reacts only to 1 and 1001, and any other value leaves the inputs
    /// as they are.
    /// </summary>
    public static int result_ = -1;
    public static int accountId = 0;
    public static int accountId_ = 0;
    public void login_succes()
    {
        if (result_ == 1)
        {
            PlayerPrefs.SetString("username", userName.text);
            accountId=accountId_;
            authorize = authorize_;
            username_.collider.enabled = true;
            mima_.collider.enabled = true;
            userName.color = new Color(1, 1, 1, 1);
            Password.activeTextColor = new Color(1, 1, 1, 1);
            transform.parent.SendMessage(PanelControl.FunName, "Panel_fenqu");
        }
        else if (result_ == 1001)
        {

            username_.collider.enabled = true;
            mima_.collider.enabled = true;
            userName.color = new Color(1, 1, 1, 1);
            Password.activeTextColor = new Color(1, 1, 1, 1);
            Debug.Log("1001   result");
            // Confirming calls back, which also deletes the stored "pwd" key and clears the
            // password field.
            PopupPanel.AskSure(null, "back", "账号或者密码错误", this.gameObject, true);
            transform.localScale = new Vector3(1, 1, 1);
        }
    }
    private void back()
    {
        username_.collider.enabled = true;
        mima_.collider.enabled = true;
        userName.color = new Color(1, 1, 1, 1);
        Password.activeTextColor = new Color(1, 1, 1, 1);
        PlayerPrefs.DeleteKey("pwd");
        Password.text = string.Empty;
    }
    void Register_click()
    {
        transform.parent.SendMessage(PanelControl.FunName, "Panel_ZhuCe");
    }
    private int nownum;
    public UISprite[] icons;
}
