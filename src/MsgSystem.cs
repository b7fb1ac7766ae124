/*
 * Runs the message icon. A click toggles MsgCheck.OpenMe and, when opening, requests the system
 * category. Update shows the icon with a gold or war badge from newMsg, which MsgCheck fills from
 * the server's unread check.
 */
using UnityEngine;

public class MsgSystem : MonoBehaviour {
	
	public GameObject MsgObj;
		
	public UISprite Msg;
	public UISprite Gold;
	public UISprite War;
	
	void Start () {
	
	}
	
	/// <summary>
	/// The Update switch also handles 4, shown with the war badge for team invites.
	/// </summary>
	public static int newMsg = 0;	//0无新消息 1新邮件 2好友信息 3奖励通知
	
	void OnClick()
	{
		if (MsgCheck.OpenMe == 0) {
			MsgCheck.NowSort = 1;	//每次打开系统邮件
			SocketSend.SendMSG_21(UserBo.ub.userId,1,1);	//发送读取信件请求
			MsgCheck.OpenMe = 1;
		} else {
			MsgCheck.OpenMe = 0;
		}
	}
	
	void Update () {
	
		if(newMsg > 0){
			Msg.gameObject.SetActive (true);
			switch (newMsg){
			case 1:
				Gold.gameObject.SetActive (false);
				War.gameObject.SetActive (false);
				break;
			case 2:
				Gold.gameObject.SetActive (false);
				War.gameObject.SetActive (false);
				break;
			case 3:
				Gold.gameObject.SetActive (true);
				War.gameObject.SetActive (false);
				break;
			case 4:	//4为组队
				War.gameObject.SetActive (true);
				Gold.gameObject.SetActive (false);
				break;
			}
		}else{
			// Hides the icon and badges only while the icon is showing, so the hide runs once per
			// change.
			if(Msg.gameObject.activeSelf){
				Msg.gameObject.SetActive (false);
				Gold.gameObject.SetActive (false);
				War.gameObject.SetActive (false);
			}	
		}
	}
}
