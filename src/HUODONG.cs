/*
 * Runs the event screen, which switches between five panels: 1 shop, 2 VIP, 3 cumulative top-up, 4
 * friend gifts, 6 festival rewards. GetButtonAction is the way in: the shop opens at once, while
 * the others send a server request and open through their GoIn method when the reply comes. Each
 * GoIn method calls FadeOut before it changes NowPanel, so the outgoing panel plays "huodong_out".
 * FixedUpdate then deactivates that panel once its animation stops, and it also keeps the currency
 * labels and scroll arrows up to date.
 */
using UnityEngine;
using System.Collections.Generic;
public class HUODONG : MonoBehaviour {
	
	public UILabel money_T ;
	public UILabel gold_T ;
	public UILabel vip_level ;//vip等级
	
	public UILabel junxian_n ;//军衔个数
	
	public UILabel junxian_T ;//军衔个数
	public UISprite junxian_p ;//军衔图片(前)
    public UISprite junxian_s;//军衔图片（中间）
    public UILabel fuzhong_T;//负重拥有
    public UISprite fuzhong_s;//负重icon
	
	public Transform selectIcon ;//被选中时的图片框
	
	public GameObject HYD ;//好友赠送
	public GameObject JL ;//节日奖励
	public GameObject SC ;//商城
	public GameObject VIP ;//VIP奖励
	public GameObject LJCZ ;//累计充值
    public GameObject libao;

	/// <summary>
	/// Indexed by panel number minus one, so the array needs at least six entries for panel 6.
	/// </summary>
	public Transform[] button ;//下面交替选择的区域
	
	public UITexture backTextrue ;//最下层背景图片
	/// <summary>
	/// Index 0 is used by the shop and top-up panels, 1 by the gift and festival panels, and 2 by
	/// the VIP panel.
	/// </summary>
	public  Texture2D[] ts ;//用来储存背景图片
	
	public static int NowPanel ;//记录现在显示的面板是哪一个
	/// <summary>
	/// Number of the panel fading out, or 0 when none is; FadeOut sets it and FixedUpdate clears
	/// it.
	/// </summary>
	private int ifClose;//实现 消失动画
    public GameObject jiantou;
    public GameObject jiantou2;
    public Transform pan;
    public GameObject jian_tou;
    public GameObject jian_tou2;

    public GameObject vip_item;//vip拷贝面板
    public UIGrid vip_grid;//vip表格
    private GameObject clone;//拷贝面板
	/// <summary>
	/// Panel opened by OnEnable; other code can set it before the screen is shown.
	/// </summary>
	public static int HDLocation = 1;
	void Start () 
    {
		
	}

    /// <summary>
    /// Hides every panel and opens the one in HDLocation; NowPanel is cleared first, so the panel
    /// reopens even if it was shown before.
    /// </summary>
    void OnEnable()//显示做某一个
    {
        HYD.gameObject.SetActive(false);
        JL.gameObject.SetActive(false);
        LJCZ.gameObject.SetActive(false);
        VIP.gameObject.SetActive(false);
        SC.gameObject.SetActive(false);
        NowPanel = 0;
        GetButtonAction(HDLocation);
    }

	void FixedUpdate () 
    {
		// Redrawn every fixed step, so currency changes show without any explicit refresh call.
		money_T.text = UserBo.ub.userMoney.ToString() ;
		gold_T.text = UserBo.ub.userVRmb.ToString() ;
		vip_level.text = UserBo.ub.vipLv.ToString() ;
        if (ifClose > 0)
        {
            Debug.Log("ifClose=" + ifClose);
            // Uses the same numbers as NowPanel; the panel stays active until its out animation
            // has finished, and only then is it hidden.
            switch(ifClose)
            {
                case 2:
                    if (!VIP.animation.isPlaying)
                    {
                        VIP.gameObject.SetActive(false);
                        Debug.Log("isplaying=" + VIP.animation.isPlaying);
                        ifClose = 0;
                    }
                    break;
                case 1:
                    if (!SC.animation.isPlaying)
                    {
                        Debug.Log("isplaying=" + SC.animation.isPlaying);
                        SC.gameObject.SetActive(false);
                        ifClose = 0;
                    }
                    break;
                case 3:
                    if (!LJCZ.animation.isPlaying)
                    {
                        LJCZ.gameObject.SetActive(false);
                        ifClose = 0;
                    }
                    break;
                case 4:
                    if (!HYD.animation.isPlaying)
                    {
                        HYD.gameObject.SetActive(false);
                        ifClose = 0;
                    }
                    break;
                case 6:
                    if (!JL.animation.isPlaying)
                    {
                        JL.gameObject.SetActive(false);
                        ifClose = 0;
                    }
                    break;
                default:
                    break;
            }
        }
        // VIP cards are 420 apart, so with 5 cards the down arrow hides once the grid has scrolled
        // past 4 * 420 - 20 = 1660, near the last card.
        if (vip_grid.transform.parent.localPosition.y > (vipList.List.Count - 1) * 420 - 20)
            jiantou.SetActive(false);
        else
            jiantou.SetActive(true);
        if (vip_grid.transform.parent.localPosition.y > 10)
            jiantou2.SetActive(true);
        else
            jiantou2.SetActive(false);
        // The same rule for the pan content: hide the down arrow past 200 and show the up arrow
        // past 5.
        if (pan.localPosition.y > 200)
        {
            jian_tou.SetActive(false);
        }
        else
        {
            jian_tou.SetActive(true);
        }
        if (pan.localPosition.y > 5)
            jian_tou2.SetActive(true);
        else
            jian_tou2.SetActive(false);
	}
	
	private void GetButtonAction(int lc)
	{
		// Clicking the current panel again does nothing, and no request is sent.
		if(NowPanel == lc)
            return;
		switch(lc) 
		{
		case 2 :
			SocketSend.SendMSG_52(UserBo.ub.userId);
			// Passes this object and the name of the GoIn method for this panel, which opens it
			// when the request finishes.
			StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInVIP"));
			break ;
		case 1 :
            FadeOut();
            GoInSC();
            backTextrue.GetComponent<UIDragScrollView>().enabled = false;
			break ;
		case 3 :
			backTextrue.mainTexture = ts[0];
			SocketSend.SendMSG_54(UserBo.ub.userId);
			StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInLJCZ"));
			break ;
		case 4 :
			SocketSend.SendMSG_59(UserBo.ub.userId);
			StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInHYD"));
			break ;
		case 6 :
			SocketSend.SendMSG_57(UserBo.ub.userId);
			StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "GoInJL"));
			break ;
		default :
			break ;
		}
		// The highlight moves to the clicked button right away, before any server reply arrives.
		selectIcon.parent = button[lc-1] ;
		selectIcon.localPosition = new Vector3(0,0,0) ;
        libao.SetActive(false);
	}
	
	private void FadeOut()//消失动画
	{
		// With NowPanel 0 (just after OnEnable) no animation plays and ifClose becomes 0, so
		// nothing is hidden.
		switch(NowPanel) 
		{
		case 2 :
            VIP.animation.Play("huodong_out");
            Debug.Log("VipFadeOut");
			break ;
		case 1 :
            SC.animation.Play("huodong_out");
            Debug.Log("SCFadeout");
			break ;
		case 3 :
            LJCZ.animation.Play("huodong_out");
            Debug.Log("LJCZFadeout");
			break ;
		case 4 :
            HYD.animation.Play("huodong_out");
            Debug.Log("HYD FD");
			break ;
		case 6 :
            JL.animation.Play("huodong_out");
			break ;
		default :
			break ;	
		}	
        ifClose = NowPanel;
	}

	
	/// <summary>
	/// T is the request result; the panel opens only when it is true.
	/// </summary>
	private void GoInHYD(bool T)
	{
        if (T)
        {
            Debug.Log("HYD");
            FadeOut();
            NowPanel = 4;
            HYD.SetActive(true);
            backTextrue.mainTexture = ts[1];
            backTextrue.GetComponent<UIDragScrollView>().enabled = true;
            // Points the background's drag at this panel's "obj" scroll view, so dragging the
            // background scrolls the list.
            backTextrue.GetComponent<UIDragScrollView>().scrollView = HYD.transform.FindChild("obj").GetComponent<UIScrollView>();
        }
	}
	private void GoInLJCZ(bool T)
	{
        if (T)
        {
            FadeOut();
            NowPanel = 3;
            LJCZ.SetActive(true);
            backTextrue.GetComponent<UIDragScrollView>().enabled = true;
            backTextrue.GetComponent<UIDragScrollView>().scrollView = LJCZ.transform.FindChild("obj").GetComponent<UIScrollView>();
        }
	}

    /// <summary>
    /// The shop needs no server data, so it opens with no request and no result flag.
    /// </summary>
    private void GoInSC()
    {
        Debug.Log("SC");
        FadeOut();
        NowPanel = 1;
        SC.SetActive(true);
        backTextrue.mainTexture = ts[0];
    }

    private void GoInJL(bool T)
    {
        if (T)
        {
            FadeOut();
            NowPanel = 6;
            JL.SetActive(true);
            backTextrue.mainTexture = ts[1];
            backTextrue.GetComponent<UIDragScrollView>().enabled = true;
            backTextrue.GetComponent<UIDragScrollView>().scrollView = JL.transform.FindChild("obj").GetComponent<UIScrollView>();
        }
    }

    private void GoInVIP(bool T)
    {
        if (T)
        {
            Debug.Log("VIP");
            FadeOut();
            NowPanel = 2;
            // Destroy only takes effect at the end of the frame, so DetachChildren is also needed
            // to keep Reposition from counting the old cards.
            foreach (Transform child in vip_grid.transform)
            {
                Destroy(child.gameObject);
            }
            vip_grid.transform.DetachChildren();
            VIP.SetActive(true);
            backTextrue.mainTexture = ts[2];
            Debug.Log("VIP数量：" + vipList.List.Count);
            int c = 0;
            foreach (int j in vipList.List.Keys)
            {
                clone = Instantiate(vip_item) as GameObject;
                clone.transform.parent = vip_grid.transform;
                // Cards go 420 apart downward, the same spacing the arrow check in FixedUpdate
                // assumes.
                clone.transform.localPosition = new Vector3(0, c * -420, 0);
                clone.transform.localScale = new Vector3(1, 1, 1);
                clone.SetActive(true);
                // Two-digit keys give names such as "vip03", so the names sort in key order.
                clone.name = "vip" + j.ToString("00");
                clone.SendMessage("GetMes", j);
                c++;
            }
            vip_grid.Reposition();
            vip_grid.GetComponent<UICenterOnChild>().Recenter();
            backTextrue.GetComponent<UIDragScrollView>().enabled = true;
            backTextrue.GetComponent<UIDragScrollView>().scrollView = VIP.transform.FindChild("obj").GetComponent<UIScrollView>();
        }
	}
}
