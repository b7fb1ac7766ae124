/*
 * Shows a single prompt for the current level and routes its confirm button to the matching
 * screen. FixedUpdate builds the prompt while it is hidden: a weapon prompt when ShowLD is set,
 * otherwise an activity prompt chosen by UserBo.ub.actId. It stores which kind was shown in loc_
 * and the three flags. GoInHD reads that state to open the activity panel, the star upgrade panel,
 * the level upgrade list or the store, then clears ShowLD and actId so the same prompt does not
 * come back.
 */
using System;
using UnityEngine;

public class PopUp : MonoBehaviour {
	#region 参数

	public CreatBuilding CB;
	public UILabel Mes;
	public GameObject objs;
	public GameObject xszd;
	public GameObject chongzhi;
	public GameObject gift;
	public GameObject gun;
	/// <summary>
	/// Recommended-weapon fields for the current level, split on commas in Start; index 0 is read
	/// as a gun ID, index 1 as a required star level and index 3 as a required fire value.
	/// </summary>
	string[] strs;

	public GameObject gaizaoPanel;
	public GameObject selectPanel;

	public GameObject upGun;
	public GameObject upPanel;
	public GaiZaoPanel GZ;
	public GameObject Levelselect;

	public GameObject huodongbutton;

	/// <summary>
	/// Set from outside to ask for the weapon prompt instead of an activity prompt; GoInHD clears
	/// it on its common exit path.
	/// </summary>
	public static bool ShowLD = false;

	/// <summary>
	/// Record which weapon prompt was shown, so GoInHD sends the confirm to the matching panel and
	/// resets only that flag.
	/// </summary>
	bool islevel = false;
	bool isStar = false;
	bool isUnlock = false;

	bool isContain = false;
	public UpmyGun upmygun;
	#endregion

	#region Unity函数

	void Start () {
		Debug.Log("actId:" + UserBo.ub.actId);
		if (GameInfo.DicGameInfo.ContainsKey(LevelSelect.nowID)) {
			strs = GameInfo.DicGameInfo[LevelSelect.nowID].recomWeapon.Split(',');
		}
	}

	/// <summary>
	/// 0 when the shown prompt is an activity prompt, 1 when it is a weapon prompt; GoInHD switches
	/// on it.
	/// </summary>
	int loc_ = 0;
	public GameObject showobj;
	public Transform showgun;
	GameObject oldgun;
	public GameObject gunpanel;
	public GameObject upgun;
	/// <summary>
	/// Runs every physics step: hides the prompt while xszd is active, and otherwise rebuilds it
	/// only while it is hidden, so a visible prompt keeps its text until it is closed.
	/// </summary>
	void FixedUpdate() {
		if (xszd.activeInHierarchy) {
			objs.SetActive(false);
		} else {
            if (!objs.activeInHierarchy) {
                // The prompt is never shown over the gun list, the upgrade panel or the recharge
                // panel.
                if (gunpanel.activeInHierarchy || upgun.activeInHierarchy || chongzhi.activeInHierarchy) {
                    objs.SetActive(false);
                    return;
                }
                if (ShowLD) {
                    // The recommended gun is looked up among the player's guns; for example
                    // "101,3,x,40" checks gun 101 against star level 3 and then fire 40.
                    if (ConfigOfGunBase.UserGunType.ContainsKey(int.Parse(strs[0]))) {
                        isContain = true;
                        if (ConfigOfGunBase.UserGunType[int.Parse(strs[0])].starLevel < int.Parse(strs[1])) {
                            Debug.Log("isstar");
                            isStar = true;
                            gift.SetActive(false);
                            gun.SetActive(true);
                            objs.SetActive(true);
                            if (Localization.language == "中文") {
                                Mes.text = "你的枪械星级过低,赶紧升级星级吧。";
                            }
                            else {
                                Mes.text = "Your firearm level is too low, please upgrade it now.";
                            }
                            loc_ = 1;
                        }
                        else if (ConfigOfGunBase.UserGunType[int.Parse(strs[0])].fire < int.Parse(strs[3])) {
                            Debug.Log("islevel");
                            islevel = true;
                            gift.SetActive(false);
                            gun.SetActive(true);
                            objs.SetActive(true);
                            if (Localization.language == "中文") {
                                Mes.text = "你的枪械等级过低,赶紧升级枪械吧。";
                            }
                            else {
                                Mes.text = "Your firearm level is too low, please upgrade it now.";
                            }
                            loc_ = 1;
                        }

                    }
                    else {
                        // The recommended gun is not owned; only the Chinese branch switches the
                        // gift and gun images.
                        Debug.Log("isunlock");
                        isContain = false;
                        isUnlock = true;

                        objs.SetActive(true);
                        if (Localization.language == "中文") {
                            gift.SetActive(false);
                            gun.SetActive(true);
                            Mes.text = "你的的输出过低,赶紧解锁新的枪械吧。";
                        }
                        else {
                            Mes.text = "your damage is too low,Want to get new one?";
                        }
                        loc_ = 1;
                    }
                }
                else {
                    // No pending activity, so the prompt stays hidden.
                    if (UserBo.ub.actId == 0) {
                        return;
                    }
                    // Each activity ID sets its message and the HUODONG.HDLocation the activity
                    // panel will open at; cases 4 and 5 share location 6 and differ only in
                    // JLItem.Rp.
                    switch (UserBo.ub.actId) {
                        case 1:
                            if (Localization.language == "中文") {
                                Mes.text = "您获得了首次充值礼包,赶紧去领奖吧。";
                            }
                            else {
                                Mes.text = "You havd finish first credit. Go get rewards now.";
                            }
                            HUODONG.HDLocation = 1;
                            break;
                        case 2:
                            if (Localization.language == "中文") {
                                Mes.text = "您获得了累积充值礼包,赶紧去领奖吧。";
                            }
                            else {
                                Mes.text = "You havd finish first credit. Go get rewards now.";
                            }
                            HUODONG.HDLocation = 3;
                            break;
                        case 3:
                            if (Localization.language == "中文") {
                                Mes.text = "您完成了今日的活跃度任务,赶紧去领奖吧。";
                            }
                            else {
                                Mes.text = "You had signed in today. Go get rewards now.";
                            }
                            HUODONG.HDLocation = 4;
                            break;
                        case 4:
                            if (Localization.language == "中文") {
                                Mes.text = "您获得了一个新的成就,赶紧去领奖吧。";
                            }
                            else {
                                Mes.text = "You have reach a new achievement. Go get rewards now.";
                            }
                            JLItem.Rp = true;
                            HUODONG.HDLocation = 6;
                            break;
                        case 5:
                            if (Localization.language == "中文") {
                                Mes.text = "您今天还没签到哦，赶紧去签到吧。";
                            }
                            else {
                                Mes.text = "You haven't signed in today. Want to sign in now.";
                            }
                            JLItem.Rp = false;
                            HUODONG.HDLocation = 6;
                            break;
                        // Any other nonzero actId still shows the prompt below, with whatever text
                        // Mes already holds.
                        default:
                            break;
                    }
                    objs.SetActive(true);
                    loc_ = 0;
                }
            }
		}
	}

	/// <summary>
	/// Handles the prompt's button. Only type_ 1 routes anywhere; any other value falls straight to
	/// the common close and reset at the end.
	/// </summary>
	void GoInHD(int type_) {
		if (type_ == 1) {
		switch (loc_) {
			case 0:
				HUODONG.NowPanel = -1;
				gunpanel.SetActive(false);
				upgun.SetActive(false);
				CB.ButtonAction("huodong");

				break;
            case 1:
                Debug.Log("case1");
                // Maps the gun's gunType to the tab index GaiZaoPanel uses: 1→2, 2→3, 3→4, 4→1.
                // Any other type leaves 0.
                int a = 0;
                if (isContain) {
                    if (isStar) {

                        isStar = false;
                        gaizaoPanel.transform.parent.gameObject.SetActive(true);
                        gaizaoPanel.SetActive(true);
                        Levelselect.SetActive(false);

                        switch (ConfigOfGunBase.GunBase[int.Parse(strs[0])].gunType) {
                            case 1:
                                a = 2;
                                break;
                            case 2:
                                a = 3;
                                break;
                            case 3:
                                a = 4;
                                break;
                            case 4:
                                a = 1;
                                break;
                        }
                        GZ.GunButtonAction(a);
                        gameObject.SetActive(false);
                        selectPanel.SetActive(false);
                        huodongbutton.SetActive(false);
                        Debug.Log("star");
                        // Returning here skips the reset of ShowLD and actId at the end of the
                        // method; the level branch below returns the same way.
                        return;
                    }
                    if (islevel) {
                        Debug.Log(ConfigOfGunBase.UserGunType[int.Parse(strs[0])].fire);
                        Debug.Log(int.Parse(strs[3]));
                        switch (ConfigOfGunBase.GunBase
                            [int.Parse(strs[0])].gunType) {
                            case 1:
                                a = 2;
                                break;
                            case 2:
                                a = 3;
                                break;
                            case 3:
                                a = 4;
                                break;
                            case 4:
                                a = 1;
                                break;
                        }
                        // UpmyGun opens this gun's upgrade panel by itself when its list is next
                        // enabled, then sets dingwei back to 0.
                        upmygun.dingwei = int.Parse(strs[0]);
                        upGun.SetActive(true);
                        upPanel.SetActive(true);
                        Levelselect.SetActive(false);
                        huodongbutton.SetActive(false);
                        gameObject.SetActive(false);
                        islevel = false;
                        return;
                    }
                    // Owned gun with neither flag set: falls through to the common close.
                    isContain = false;
                } else {
                    Debug.Log("waahahah");
                    // Unowned gun: opens the squad store after storing a return location.
                    StoreControl.oldlocation = 3;
                    CB.ButtonAction("squad");
                    gameObject.SetActive(false);
                    isUnlock = false;
                    Debug.Log("商场");
                }
				break;
		}
		}
        // Common exit: hide the prompt and clear both triggers, so FixedUpdate does not rebuild
        // it.
        gameObject.SetActive(false);
		ShowLD = false;


		UserBo.ub.actId = 0;
	}

    #endregion
}
