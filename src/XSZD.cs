/*
 * Runs a step-by-step tutorial overlay whose stage is the first entry of JuQingList.List[1] to [5]
 * whose isSuccess is 0. OnEnable picks that stage, sets the first target, the pointer angle and
 * the caption, and resets the step counter. FixedUpdate keeps the pointer (objs[0]) on the current
 * target and places the caption box (objs[1]) at the chosen corner. Each GetDo(true) call runs
 * GetActionDo once: it clicks the current target through SendMessage, moves on to the next target
 * and text, marks the stage done on the server, and finally deactivates the object.
 */
using UnityEngine;

public class XSZD : MonoBehaviour
{
	public Transform[] objs;//0：手指，1：台词台
	public GameObject[] shenys;

	/// <summary>
	/// Two local positions for the caption box objs[1]: upper right or lower left. FixedUpdate
	/// copies whichever one is held in mespoint.
	/// </summary>
	private Vector2 point_right_up = new Vector2(100,180);
	private Vector2 point_left_down = new Vector2(-110,-210);
	
	/// <summary>
	/// Z rotations given to the pointer's localEulerAngles so that it points up, down, left or
	/// right at the target.
	/// </summary>
	private Vector3 rotation_up = new Vector3(0,0,0);
	private Vector3 rotation_down = new Vector3(0,0,180);
	private Vector3 rotation_left = new Vector3(0,0,90);
	private Vector3 rotation_right = new Vector3(0,0,-90);

	public GameObject[] step1; //关卡1引导
    public GameObject[] step2; //关卡2引导
	public GameObject[] step3; //关卡3引导
	public GameObject[] step4;//关卡4引导
	public GameObject[] step5;//关卡5引导

	public CreatBuilding all;
	public UILabel mesShow;//引导文字
	public Animation anim;
	public UISprite backimg;//遮罩

	/// <summary>
	/// Stage number from 1 to 5, chosen in OnEnable. If every stage is already done, it keeps its
	/// old value, which starts at 0, and GetActionDo then does nothing for that stage.
	/// </summary>
	private int nowTeachStep;//当前引导
	[HideInInspector]
	public Transform tager;
	/// <summary>
	/// Counts GetActionDo calls since OnEnable. Each switch case runs on the count reached after
	/// the increment, so the first call runs case 1.
	/// </summary>
	private int nowStep; //当前引导步数
	/// <summary>
	/// Static gate shared by every instance. GetActionDo clears it on each advance. The steps that
	/// set it back to true can be advanced again at once. The other steps stay blocked until
	/// something sets this public field to true.
	/// </summary>
	public static bool cando = true;
	private Vector2 mespoint;//字的位置
	/// <summary>
	/// The checks run in order, so the lowest unfinished stage wins. For example, if List[1] is 1
	/// and List[2] is 0, stage 2 is picked.
	/// </summary>
	void OnEnable()
	{
		nowStep = 0;
		cando = true;

		// Stage 1 points upward at step1[0] with the caption in the upper-right corner, and calls
		// all.ShowButton with "8003" and a null second argument.
		if(JuQingList.List[1].isSuccess == 0)
		{
			nowTeachStep = 1;
			tager = step1[0].transform;
			objs[0].localEulerAngles = rotation_up;
			mespoint = point_right_up;
			if(Localization.language == "中文")
			{
				mesShow.text = "有新的任务指派下来了，快去看看吧！";
			}
			else
			{
				mesShow.text = "Check the latest missions now.";
			}
			all.ShowButton("8003",null);
		}
		else if(JuQingList.List[2].isSuccess == 0)
		{
			nowTeachStep = 2;
			tager = step2[0].transform;
			objs[0].localEulerAngles = rotation_up;
			mespoint = point_right_up;
			if(Localization.language == "中文")
			{
				mesShow.text = "点击建造。";
			}
			else
			{
				mesShow.text = "Click to build";
			}
			// If a built entry with buildId 8004 already exists, stage 2 is recorded as done and
			// the object deactivates before any guide is shown. The return also skips everything
			// after the loop.
			for(int i=0;i<HadBuildList.HList.Count;i++)
			{
				if(HadBuildList.HList[i].buildId == 8004)
				{
					JuQingList.List[2].isSuccess = 1;
					SocketSend.SendMSG16(UserBo.ub.userId,2,4);
					this.gameObject.SetActive(false);
					return;
				}
			}
		}
		else if(JuQingList.List[3].isSuccess == 0)
		{
			nowTeachStep = 3;
			// The inspector value in step3[0] is replaced with the scene object named
			// "8004(Clone)". Its ColliderPut.hadbuild decides whether the guide turns itself off.
			step3[0] = GameObject.Find("8004(Clone)");
			if(step3[0].GetComponent<ColliderPut>().hadbuild == false)
			{
				this.gameObject.SetActive(false);
			}
			// Targeting this object's own transform, with the shenys objects hidden, makes the
			// first step of this stage a caption-only screen.
			tager = this.transform;
			foreach(GameObject a in shenys)
			{
				a.SetActive(false);
			}
			mespoint = point_left_down;
			if(Localization.language == "中文")
			{
				mesShow.text = "军械库建造完成了，我们来升级一下枪械吧！";
			}
			else
			{
				mesShow.text = "Arsenal is finished. Let's upgrade the firearms.";
			}
		}
		else if(JuQingList.List[4].isSuccess == 0)
		{
			nowTeachStep = 4;
			step4[0] = GameObject.Find("8004(Clone)");
			if(step4[0].GetComponent<ColliderPut>().hadbuild == false)
			{
				this.gameObject.SetActive(false);
			}
			tager = this.transform;
			foreach(GameObject a in shenys)
			{
				a.SetActive(false);
			}
			// Stage 4 leaves mespoint at whatever value it already held.
			if(Localization.language == "中文")
			{
				mesShow.text = "在军械库里可以对枪械进行星级改造，以此提升枪械的火力值！";
			}
			else
			{
				mesShow.text = "It is time to build our own Arsenal! You can reform the firearms and imcrease their damage.";
			}
		}
		else if(JuQingList.List[5].isSuccess == 0)
		{
			nowTeachStep = 5;
			tager = step5[0].transform;
			objs[0].localEulerAngles = rotation_down;
			mespoint = point_left_down;
			if(Localization.language == "中文")
			{
				mesShow.text = "枪械升级对钞票的需求特别多，如果钞票不足的话，可以使用金砖兑换！";
			}
			else
			{
				mesShow.text = "Cash is needed for upgrading the gun. If Cash is insufficient, you can use Gold Brick to exchange.";
			}
		}
	}

    /// <summary>
    /// Only x and y follow the target, so the pointer keeps its own depth. For example, a target at
    /// (5,2,0) and a pointer at z=1 give (5,2,1). While cando is false the pointer stays where it
    /// is.
    /// </summary>
    void FixedUpdate()
    {
		if(tager != null && cando)
		{
			objs[0].position = new Vector3(tager.position.x,tager.position.y,objs[0].position.z);
			objs[1].localPosition =  new Vector3(mespoint.x,mespoint.y,0);
		}
		// Camera dragging is switched off on every physics tick while this object is active. The
		// final steps switch it back on just before deactivating.
		CameraRect.UserDrag = false;
	}

	/// <summary>
	/// True stops the animation and tries to advance. False lowers nowStep by one, so the next
	/// advance runs the same case again. For example, a count of 3 drops to 2, and the next call
	/// returns to case 3.
	/// </summary>
	public void GetDo(bool T)
	{
		if(T)
		{
			anim.Stop();
			GetActionDo();
		}
		else
		{
			nowStep--;
		}
	}

	/// <summary>
	/// Each successful call plays the animation, so an animation that is still playing blocks this
	/// call, as does a cleared cando.
	/// </summary>
	private void GetActionDo()
	{
		if(anim.isPlaying || !cando)
			return;
		anim.Play();
		nowStep++;
		cando = false;
		switch(nowTeachStep)
		{
			case 0:
			break;
			case 1:
				switch(nowStep)
				{
					case 1:
					step1[0].SendMessage("OnClick");
					tager = step1[1].transform;
					objs[0].localEulerAngles = rotation_right;
					mespoint = point_left_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "我们先来选择主手武器吧！";
					}
					else
					{
						mesShow.text = "Select your master hand weapon now.";
					}
					////新手引导记录
					JuQingList.List[1].isSuccess = 1;
					SocketSend.SendMSG16(UserBo.ub.userId,1,4);
					break;
					case 2:
					step1[1].SendMessage("OnClick");
					// The gun picture is found by its child path under step1[3] and stored in
					// step1[2], replacing that slot. Case 3 then clicks its parent.
					step1[2] = step1[3].transform.FindChild("item(Clone)/gunpic1").gameObject;
					tager = step1[2].transform;
					objs[0].localEulerAngles = rotation_up;
					mespoint = point_left_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击此枪装备。";
					}
					else
					{
						mesShow.text = "Click to equip the firearm";
					}
					break;
					case 3:
					step1[2].transform.parent.SendMessage("OnClick");
					tager = step1[4].transform;
					objs[0].localEulerAngles = rotation_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "接下来让我们选择携带的技能吧！";
					}
					else
					{
						mesShow.text = "Next, let's select the skills!";
					}
					break;
					case 4:
					step1[4].SendMessage("OnClick");
					tager = step1[5].transform;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击装备此技能。";
					}
					else
					{
						mesShow.text = "Click to equip the skill";
					}
					break;
					case 5:
					step1[5].transform.FindChild("skillh").SendMessage("OnClick");
					tager = step1[6].transform; 
					mespoint = point_right_up;
					objs[0].localEulerAngles = rotation_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "选择关卡。";
					}
					else
					{
						mesShow.text = "Select Stage";
					}
					break;
					case 6:
					step1[6].SendMessage("OnClick");
					tager = step1[7].transform;
					mespoint = point_left_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "选择了我们要执行的任务就点击[进入关卡]吧！";
					}
					else
					{
						mesShow.text = "Click【Enter】after select the mission";
					}
					break;
					case 7:
					step1[7].SendMessage("OnClick");
					tager = step1[8].transform;
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击进入游戏。";
					}
					else
					{
						mesShow.text = "Click to enter";
					}
					// The gate reopens here so that case 8 can follow without anything else
					// resetting cando.
					cando = true;
					break;
					case 8:
					// The last step of stage 1 only clicks. The object stays active, and later
					// calls reach no case.
					step1[8].SendMessage("OnClick");
					break;
				}
			break;
			case 2:
				switch(nowStep)
				{
				case 1:
					step2[0].SendMessage("OnClick");

					tager = step2[1].transform; 
					mespoint = point_left_down;
					objs[0].localEulerAngles = rotation_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "是时候建设属于我们自己军械库了！\n在军械库里可以进行对枪械进行改造，从而达到提升火力伤害的目的！";
					}
					else
					{
						mesShow.text = "It is time to build our own Arsenal! You can reform the firearms and imcrease their damage.";
					}

					cando = true;
					break;
				case 2:
					// At this point tager still holds step2[1], the target set in case 1.
					tager.SendMessage("OnClick");
					foreach(GameObject a in shenys)
					{
						a.SetActive(false);
					}
					tager = this.transform;
					mespoint = point_left_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "现在我们开始创建军械库。";
					}
					else
					{
						mesShow.text = "Let's build Arsenal now";
					}
					break;
				case 3:
					// The "SuerBuild" message is sent with the argument 1, then all.ShowButton is
					// called with step2[1]. The shenys objects come back with the speed-up target.
					step2[1].SendMessage("SuerBuild",1);
					all.ShowButton("正在锻造",step2[1]);

					foreach(GameObject a in shenys)
					{
						a.SetActive(true);
					}
					////新手引导记录
					JuQingList.List[2].isSuccess = 1;
					// Stage 2 is recorded here, after the build message has been sent, and not at
					// its first step as the other stages are.
					SocketSend.SendMSG16(UserBo.ub.userId,2,4);

					tager = step2[2].transform; 
					mespoint = point_right_up;
					objs[0].localEulerAngles = rotation_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "建筑建造需要一定时间，我们可以通过加速按钮来缩短建造时间。";
					}
					else
					{
						mesShow.text = "We can use the Accelerate button to shorten the building time";
					}
					break;
				case 4:
					step2[2].SendMessage("OnClick");
					
					tager = step2[3].transform; 
					objs[0].localEulerAngles = rotation_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击继续。";
					}
					else
					{
						mesShow.text = "Click to continue";
					}
					cando = true;
					break;
				case 5:
					step2[3].SendMessage("OnClick");
					mespoint = point_right_up;
					CameraRect.UserDrag = true;
					// Turning the object off ends the guide. FixedUpdate stops running, so
					// UserDrag stays true.
					this.gameObject.SetActive(false);
					break;
				}
			break;
			case 3:
				switch(nowStep)
				{
				case 1:
					step3[0].SendMessage("OnClick");
					
					tager = step3[1].transform; 
					foreach(GameObject a in shenys)
					{
						a.SetActive(true);
					}
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击枪械升级。";
					}
					else
					{
						mesShow.text = "Click Firearm Upgrade";
					}
					cando = true;
					////新手引导记录
					JuQingList.List[3].isSuccess = 1;
					SocketSend.SendMSG16(UserBo.ub.userId,3,4);
					break;
				case 2:
					step3[1].SendMessage("OnClick");
					
					mespoint = point_left_down;
					tager = step3[2].transform; 
					if(Localization.language == "中文")
					{
						mesShow.text = "点击选取枪械。";
					}
					else
					{
						mesShow.text = "Click Select Firearm";
					}
					cando = true;
					break;
				case 3:
					// The first "items(Clone)" child of step3[2] is clicked. Stage 4 reaches its
					// own list in the same way through step4[3].
					step3[2].transform.FindChild("items(Clone)").SendMessage("OnClick");
					
					tager = step3[3].transform; 
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "枪械升级后会提升火力值，对敌人造成更大的伤害！。";
					}
					else
					{
						mesShow.text = "Firepower will increase after upgrading the firearms, to casuse more damage to enemies.";
					}
					cando = true;
					break;
				case 4:
					CameraRect.UserDrag = true;
					// Case 4 clicks nothing and only closes the guide once the caption has been
					// shown.
					this.gameObject.SetActive(false);
					break;
				}
			break;
			case 4:
				switch(nowStep)
				{
				case 1:
					step4[0].SendMessage("OnClick");
					
					tager = step4[1].transform; 
					foreach(GameObject a in shenys)
					{
						a.SetActive(true);
					}
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击枪械锻造。";
					}
					else
					{
						mesShow.text = "Weapon manufacture";
					}
					cando = true;
					////新手引导记录
					JuQingList.List[4].isSuccess = 1;
					// Each stage sends its own stage number as the second argument of SendMSG16,
					// with 4 as the third.
					SocketSend.SendMSG16(UserBo.ub.userId,4,4);
					break;
				case 2:
					step4[1].SendMessage("OnClick");
					
					tager = step4[2].transform; 
					if(Localization.language == "中文")
					{
						mesShow.text = "点击枪械锻造。";
					}
					else
					{
						mesShow.text = "Weapon manufacture";
					}
					cando = true;
					break;
				case 3:
					step4[2].SendMessage("OnClick");
					
					tager = step4[3].transform; 
					mespoint = point_left_down;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击选取枪械。";
					}
					else
					{
						mesShow.text = "Click Select Firearm";
					}
					cando = true;
					break;
				case 4:
					step4[3].transform.FindChild("items(Clone)").SendMessage("OnClick");
					
					tager = step4[4].transform; 
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击改造。";
					}
					else
					{
						mesShow.text = "Click to Reform";
					}
					cando = true;
					break;
				case 5:
					step4[4].SendMessage("OnClick");
					CameraRect.UserDrag = true;
					this.gameObject.SetActive(false);
					break;
				}
			break;
			case 5:
				switch(nowStep)
				{
				case 1:
					step5[0].SendMessage("OnClick");
					tager = step5[1].transform; 
					mespoint = point_right_up;
					if(Localization.language == "中文")
					{
						// The caption reads its cost from a fixed string. Nothing here checks the
						// amount.
						mesShow.text = "每次兑换钞票会消耗10个金砖，VIP等级越高，每天兑换次数越多！";
					}
					else
					{
						mesShow.text = "Consume 10 Gold Bricks for 100 Cash";
					}
					cando = true;
					////新手引导记录
					JuQingList.List[5].isSuccess = 1;
					SocketSend.SendMSG16(UserBo.ub.userId,5,4);
					break;
				case 2:
					step5[1].SendMessage("OnClick");
					tager = step5[2].transform; 
					objs[0].localEulerAngles = rotation_up;
					if(Localization.language == "中文")
					{
						mesShow.text = "点击此处进行钞票兑换。";
					}
					else
					{
						mesShow.text = "Click to Consume";
					}
					cando = true;
					break;
				case 3:
					// Stage 5 closes at its third call after two clicks and puts camera dragging
					// back before deactivating.
					CameraRect.UserDrag = true;
					this.gameObject.SetActive(false);
					break;
				}
			break;
		}
		// The count is logged even when no case matched.
		Debug.Log("当前步数："+nowStep);
	}
}
