/*
 * Fills one friend row in an invite list and handles its buttons. GetMes loads name, rank and id
 * for a key in UserBo.FriendsList and shows one of two buttons depending on the relation. YaoQing
 * copies id and name into statics and notifies an ancestor. OnClick sends a request and waits on a
 * coroutine that calls JinRuTiaoZhan with the result.
 */
using UnityEngine;

public class YaoQingHaoYouContents : MonoBehaviour
{

    public UILabel[] Labels;
    private string[] str2;
    public UISprite junxian;

    public static int FriId;
    public static string FriendName;
    public GameObject Button1;
    public GameObject Button2;

    /// <summary>
    /// 消息接收
    /// </summary>
    void GetMes(int key)
    {
        // Name, a rank index into JunXian.junxian (the level), the id, and a flag (the relation).
        str2 = new string[] { UserBo.FriendsList[key].userName, UserBo.FriendsList[key].userLv.ToString(), key.ToString(), UserBo.FriendsList[key].relation.ToString() };
        Labels[0].text = str2[0];
        // The level is round-tripped through a string and used directly as an index into
        // JunXian.junxian.
        Labels[1].text = JunXian.junxian[int.Parse(str2[1])].rankName;
        Labels[2].text = str2[2];
        junxian.spriteName = JunXian.junxian[int.Parse(str2[1])].rankId.ToString();

        // A relation of -1 shows Button2; any other value shows Button1.
        if (str2[3] == "-1")
        {
            Button1.SetActive(false);
            Button2.SetActive(true);
        }
        else
        {
            Button2.SetActive(false);
            Button1.SetActive(true);
        }
    }
    private void YaoQing()
    {
        // int.Parse throws if the ID child label does not hold a number.
        FriId = int.Parse(transform.FindChild("ID").GetComponent<UILabel>().text.ToString());
        FriendName = transform.FindChild("Name").GetComponent<UILabel>().text.ToString();
        transform.parent.parent.parent.gameObject.SendMessage("Invite_click");
    }

    private void OnClick()
    {
        // str2 is only set by GetMes, so that must run before this click.
        SocketSend.SendMSG_8_RMB(int.Parse(str2[2]));
        StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "JinRuTiaoZhan"));
    }
    void JinRuTiaoZhan(bool T)
    {
        if (T)
        {
            transform.parent.parent.parent.parent.gameObject.SendMessage("PanelOption", "FriendInfo");
            ChangeMenu.nowPageTag = "YaoqingInfo";
        }
        else
        {
            // Choosing retry calls OnClick again, which resends the socket message.
            PopupPanel.Ask(gameObject, "OnClick", "网络连接失败，是否重新连接？");
        }
    }

}
