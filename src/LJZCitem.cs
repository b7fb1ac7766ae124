/*
 * One recharge-reward row. GetMes copies an entry of LJCZList.List_ into the labels, GetAction
 * sends a claim only when the entry is claimable, and HadDo marks it claimed after the server
 * answers.
 */
using UnityEngine;

public class LJZCitem : MonoBehaviour {

	public int		id;
	public UILabel 	_num;
	public UILabel 	_dec;
	public UILabel	_button;
	public UISprite _bg;
	
	public int		_islingqu;
	
	void GetMes(int _id)
	{
		id = _id;
		_num.text = LJCZList.List_[id].deposit.ToString();
		_dec.text = LJCZList.List_[id].desc;
		_islingqu = LJCZList.List_[id].isSuccess;
		// State 0 means not reached, 1 claimable and 2 claimed; other values leave the button text
		// and background unchanged.
		switch(_islingqu)
		{
		case 0 : 
			if(Localization.language == "中文")
				_button.text = "未达成";
			else
				_button.text = "Not complete";
			_bg.color = new Color(0.35f,0.35f,0.35f,0.9f);
			break;
		case 1 : 
			if(Localization.language == "中文")
				_button.text = "点击领取";
			else
				_button.text = "Claim the rewards";
			_bg.color = new Color(1f,1f,1f,0.9f);
			break;
		case 2 : 
			if(Localization.language == "中文")
				_button.text = "已领取";
			else
				_button.text = "Claimed";
			_bg.color = new Color(0.35f,0.35f,0.35f,0.9f);
			break;
		default :
			break;
		}
	}
		
	void GetAction()
	{
		if(_islingqu==1)
		{
			// Claim kind 2 carries the recharge entry id, and the answer arrives through
			// ShuJuQingQiu.QingQiu calling HadDo.
			SocketSend.SendMSG_58(UserBo.ub.userId, 2, id);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject ,"HadDo"));		
		}
			
	}
	void HadDo(bool T)
	{
		// Like other claims this checks SocketReceive.issucceed; the shared table entry
		// is updated to the claimed state.
		if(T && SocketReceive.issucceed)
		{
			// Setting both the local state and the table to 2 blocks further claims from this row
			// and from rows rebuilt later.
			_islingqu = 2;
			LJCZList.List_[id].isSuccess = 2;
			if(Localization.language == "中文"){
				_button.text = "已领取";
				Huodong_MsgBar.myText = "您已成功领取奖励！";
			}else{
				_button.text = "Claimed";
				Huodong_MsgBar.myText = "You have successfully claimed the rewards！";
			}			
		}
	}
}
