/*
 * Fills the detailed role panel from UserBo.ub when _roleStart is called, which RoleInfoPanel does
 * on click. The rename and group buttons both spawn a copy of popPanel under the UI anchor, and
 * closing hides myObject.
 */
using UnityEngine;

public class ShowRoleInfo : MonoBehaviour
{

	public GameObject popPanel;

	private GameReward rewardInfo;
	//显示信息
	public UILabel[] Roleinfo;

	public UISprite picVip;
	
	//人物属性
	private UserBo usebo;

	public UISlider ExpPross;

	public GameObject myObject;

	public void _roleStart () {

		picVip.alpha = 0;
		usebo = UserBo.ub;

		ShowInfo();
	}
    void Update()
    {
    }
	/**
	 * 
	 * 显示信息
	 * 
	 * */
	void ShowInfo(){

		Roleinfo [0].text = usebo.userName.ToString ();		//名字
		Roleinfo [1].text = usebo.userLv.ToString ();		//等级 
		Roleinfo [3].text = usebo.userVRmb.ToString ();		//点卡
		Roleinfo [4].text = usebo.userMoney.ToString ();	//金币

		float exp = 0;					//当前经验值
		// The experience ratio drives the bar and a truncated percentage. For example, 250 of 1000
		// shows 250/1000(25%), and 0.999 shows as 99%.
		exp = (float)usebo.userExp / usebo.userMaxExp;
		ExpPross.sliderValue = exp;
		Roleinfo [8].text = usebo.userExp+"/"+usebo.userMaxExp + "(" + (int)(exp * 100) + "%)" + "";
		Roleinfo [6].text = usebo.userPower.ToString () + "/" + usebo.userMPower.ToString ();	//战力值
	    Roleinfo [7].text = usebo.userEnergy.ToString () + "/" + usebo.userMEnergy.ToString ();	//耐力值
	}
	
	void roleGroud_Click()
	{
		
		PopupObj (popPanel);
	}

	void roleRename_Click()
	{

		PopupObj (popPanel);
	}

	void PopupObj (GameObject PopObj)
	{
		
		var to_return = Instantiate (PopObj) as GameObject;

		
		// The copy is parented before the scale and position are set, so those values are local to
		// Anchor; z is -60.
		to_return.transform.parent = GameObject.Find ("UI Root (2D)/Camera/Anchor").transform;

		
		to_return.transform.localScale = new Vector3 (1, 1, 1);

		
		to_return.transform.localPosition = new Vector3 (0, 0, -60);
	}


	void Close_Click()
	{
        myObject.SetActive(false);
	}
}
