/*
 * While enabled, shows the message picked by MessageContens.MessID from GetMessage.DicMess, and
 * blanks the labels on disable. Close_Click deactivates the object.
 */
using UnityEngine;

public class Liuyaninfo : MonoBehaviour {
	public UILabel say;
	public UILabel[] labels;
	string sayStr;
	public UISprite juxian;
	void OnDisable() {
		say.text = string.Empty;
		labels[0].text = string.Empty;
		labels[1].text = string.Empty;
		
	}
	void OnEnable() {
		say.text = GetMessage.DicMess[MessageContens.MessID].message;
		labels[0].text = GetMessage.DicMess[MessageContens.MessID].fromUserName;
		labels[1].text = GetMessage.DicMess[MessageContens.MessID].date;
		// Type 0 shows the rank sprite for MessageContens.usrlv; any other type shows sys.
		if (MessageContens.type == 0) {
			juxian.spriteName=JunXian.junxian[MessageContens.usrlv].rankId.ToString();
		}else{
			juxian.spriteName="sys";
		}
	}
	void Close_Click() {
		gameObject.SetActive (false);
	}
}
