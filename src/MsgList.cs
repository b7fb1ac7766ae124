/*
 * Shows one row of the message list. MsgCheck instantiates it and sends GetAction with an index
 * into GetMessage.messagelist; a click forwards that index to SendTarget's OpenDetail.
 */
using UnityEngine;

public class MsgList : MonoBehaviour {
	
	public GameObject SendTarget;
	
	public UILabel MyTitle;
	public UILabel MyDate;
	public UILabel MySender;
	
	public UISprite Icon_New;
	public UISprite Icon_Read;
	
	int MyNum;
	int MsgID;
	
	void Start () {
	
	}
	
	void GetAction(int i)
	{
		string msg = GetMessage.messagelist[i].message;
		// Text longer than 8 characters becomes its first 8 plus "..."; null or shorter text is
		// shown as is.
		MyTitle.text = (msg != null && msg.Length > 8) ? msg.Substring (0,8) + "..." : msg;
		MyDate.text = GetMessage.messagelist[i].date;
		MySender.text = GetMessage.messagelist[i].fromUserName;
		// Re-lays out the parent grid after each row is filled, so the parent must carry a UIGrid.
		transform.parent.GetComponent<UIGrid>().Reposition();
		
		// A positive hasRead shows the new icon.
		if(GetMessage.messagelist[i].hasRead > 0){	//已读或未读信件图标
			Icon_New.gameObject.SetActive(true);
			Icon_Read.gameObject.SetActive(false);
		}else{
			Icon_Read.gameObject.SetActive(true);
			Icon_New.gameObject.SetActive(false);
		}
		
		MyNum = i;
	}
	
	void OnClick()
	{
		// Switches to the read icon locally at once; the server is told when the detail's buttons
		// are pressed in MsgCheck.
		Icon_Read.gameObject.SetActive(true);
		Icon_New.gameObject.SetActive(false);
		SendTarget.SendMessage ("OpenDetail", MyNum);
	}
	
	void Update () {
	
	}
}
