/*
 * Represents one friend row. GetMes fills it from UserBo.FriendsList, and the buttons publish the
 * friend's key and level in static fields before messaging an ancestor. Clicking the row sends a
 * server request and, on success, opens the friend panel.
 */
using UnityEngine;

public class FriendInfo : MonoBehaviour {
    public UILabel[] Labels;
    public UISprite junxian;
    private string[] str2;
    public static int friid;
    public static int level;
    void SendMess()
    {        
        friid=int.Parse(str2[2]);
        level=int.Parse(str2[1]);
        transform.parent.parent.parent.gameObject.SendMessage("Chat_click");
    }
	void Delete(){
		friid=int.Parse(str2[2]);
        level=int.Parse(str2[1]);
        transform.parent.parent.parent.gameObject.SendMessage("Delete");
	}
	void Tiaozhan(){
		transform.parent.parent.parent.gameObject.SendMessage("Tiaozhan");
	}
    void GetMes(int key)
    {
        // str2 holds the name, level and list key in that order, and the other handlers read it,
        // so GetMes must run before them.
        str2 = new string[] { UserBo.FriendsList[key].userName, UserBo.FriendsList[key].userLv.ToString(), key.ToString() };
        Labels[0].text = str2[0];
		// The level is used as an index into JunXian.junxian for both the rank name and the sprite
		// name.
		Labels[1].text = JunXian.junxian[int.Parse(str2[1])].rankName;
        Labels[2].text = str2[2];
		junxian.spriteName=JunXian.junxian[int.Parse(str2[1])].rankId.ToString();

    }
	void OnClick(){
		SocketSend.SendMSG_8_RMB(int.Parse(str2[2]));
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "JinRuTiaoZhan"));
	}
	void JinRuTiaoZhan(bool T){
		if(T){
				transform.parent.parent.parent.parent.gameObject.SendMessage("PanelOption", "FriendInfo");
				ChangeMenu.nowPageTag="Haoyou";
		}
		else{
			// On failure, confirming the popup calls OnClick again as a retry.
			PopupPanel.Ask(gameObject,"OnClick","网络连接失败，是否重新连接？");
		}
	}
}
