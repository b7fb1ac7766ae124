/*
 * Drives the gun upgrade screen. A tab picks a gun type, and GunButtonAction rebuilds the grid of
 * item clones and selects the first one. Each selected entry goes to GetObj, which fills the
 * detail labels and sets CanUp and the upgrade-table key. UpGunStartLevel and UnLock/UnLockNow
 * send socket requests and hand the callback names HadUp and HadUnLock to ShuJuQingQiu.QingQiu,
 * and those callbacks refresh state on success. While showobj is active, a model of the selected
 * gun is shown, Update rotates it by mouse drag, and the list and upgrade actions return early.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GaiZaoPanel : MonoBehaviour
	{
    public ParticleSystem GaiZaoHuoHua;
    public GameObject item;
	public UIGrid grid;
	public Transform buttonp;
	/// <summary>
	/// Tab buttons, indexed by tab number minus one; GetObj shows element 5 only while the selected
	/// gun's locked object is active.
	/// </summary>
	public Transform[] buttons;
	/// <summary>
	/// detail[0] shows damage as fire times 50, detail[1] shows the clip count.
	/// </summary>
	public UILabel[] detail;
    public Animation[] UpAni;
	[HideInInspector]
	public DuanZaoItem dzi;
	List<GameObject> dzList=new List<GameObject>();
	/// <summary>
	/// Tab number last passed to GunButtonAction, reused by HadUnLock to rebuild the same tab.
	/// </summary>
	private int nowLocation;

	GameObject clone;

	public UILabel p_name;
	public UILabel p_desc;
	public UILabel p_need;
    public UILabel needdec;
	public UITexture p_gunpic;
    public UITexture need_pic;
	/// <summary>
	/// Upgrade-table key for the next star level, built by GetObj and read again by HadUp when the
	/// reply arrives; gun 12 at star 2 gives "123".
	/// </summary>
	string key=string.Empty;
	/// <summary>
	/// Set by GetObj, true only when an owned gun is below star 5 and enough of its part is held.
	/// </summary>
	bool CanUp;

	public GameObject chongzhi;

public Transform showgun;
private GameObject oldgun;
public GameObject showobj;
public UILabel needGold;

/// <summary>
/// Mouse position from the previous drag frame, used by Update for the rotation delta.
/// </summary>
private Vector3 oldpoint;
    void OnEnable()
    {
        // Each enable rebuilds tab 1, unless the gun viewer is still open.
        GunButtonAction(1);
    }
	public void GunButtonAction(int type)
	{
        // 如果在观察抢的界面,则return
        if (showobj.activeInHierarchy)
        {
            return;   
        }
        nowLocation = type;
		// Destroy takes effect only at frame end, so DetachChildren below also unparents the old
		// entries to keep them out of grid.Reposition.
		foreach(Transform t1 in grid.transform)
		{
			Destroy(t1.gameObject);
		}
        dzList.Clear ();
		grid.transform.DetachChildren ();
		// Moves the highlight marker onto the chosen tab button.
		buttonp.localPosition=buttons[type-1].localPosition;
		// Tab 1 lists gunType 4 and tabs 2 to 4 list gunType 1 to 3; each match is cloned from
		// item under the grid at zero offset and unit scale and given its gun id through GetMes.
		switch(type)
		{
		case 2:
                foreach (int i in ConfigOfGunBase.GunBase.Keys)
                {
                    if (ConfigOfGunBase.GunBase [i].gunType == 1) {
                        clone = Instantiate (item)as GameObject;
                        clone.transform.parent = grid.transform;
                        clone.transform.localPosition = new Vector3 (0, 0, 0);
                        clone.transform.localScale = new Vector3 (1, 1, 1);
                        clone.SendMessage ("GetMes", ConfigOfGunBase.GunBase [i].gunId);
                        dzList.Add(clone);
                    }
                }
			break;
		case 3:
                foreach (int i in ConfigOfGunBase.GunBase.Keys)
                {
                    if (ConfigOfGunBase.GunBase [i].gunType == 2) {
                        clone = Instantiate (item)as GameObject;
                        clone.transform.parent = grid.transform;
                        clone.transform.localPosition = new Vector3 (0, 0, 0);
                        clone.transform.localScale = new Vector3 (1, 1, 1);
                        clone.SendMessage ("GetMes", ConfigOfGunBase.GunBase [i].gunId);
                        dzList.Add(clone);
                    }
                }
			break;
		case 4:
                foreach (int i in ConfigOfGunBase.GunBase.Keys)
                {
                    if (ConfigOfGunBase.GunBase [i].gunType == 3) {
                        clone = Instantiate (item)as GameObject;
                        clone.transform.parent = grid.transform;
                        clone.transform.localPosition = new Vector3 (0, 0, 0);
                        clone.transform.localScale = new Vector3 (1, 1, 1);
                        clone.SendMessage ("GetMes", ConfigOfGunBase.GunBase [i].gunId);
                        dzList.Add(clone);
                    }
                }
			break;
                case 1:
                foreach (int i in ConfigOfGunBase.GunBase.Keys)
                {
                    if (ConfigOfGunBase.GunBase [i].gunType == 4) {
                        clone = Instantiate (item)as GameObject;
                        clone.transform.parent = grid.transform;
                        clone.transform.localPosition = new Vector3 (0, 0, 0);
                        clone.transform.localScale = new Vector3 (1, 1, 1);
                        clone.SendMessage ("GetMes", ConfigOfGunBase.GunBase [i].gunId);
                        dzList.Add(clone);
                    }
                }
			break;
		}
		grid.Reposition ();

		// Auto-selects the first entry, so a tab needs at least one gun of its type for index 0 to
		// exist.
		dzList [0].SendMessage("OnClick");
	}


	public void GetObj(DuanZaoItem dz)
	{
        // 如果在观察抢的界面,则return
        if (showobj.activeInHierarchy)
        {
            return;   
        }
		// Dims the previous selection's background before highlighting the new one.
		if (dzi != null)
		{
			dzi.back.color =Color.gray;
		}
		dzi=dz;
        dzi.back.color = Color.white;

        if (dz.locked.activeInHierarchy)
		{
			buttons[5].gameObject.SetActive(true);
		}
		else
		{
			buttons[5].gameObject.SetActive(false);
		}

       

        p_name.text = dz.gunname.text;
        p_gunpic.mainTexture = dz.gunpic.mainTexture;
        // UserGunType holds owned guns; for any other gun, the base stats and unlock price from
        // GunBase are shown instead.
        if (ConfigOfGunBase.UserGunType.ContainsKey(dzi.GunId))
        {
       // 枪械已购买
        
            detail[0].text = (ConfigOfGunBase.UserGunType[dzi.GunId].fire*50).ToString();
            detail[1].text = ConfigOfGunBase.UserGunType[dzi.GunId].clips.ToString();

            // 枪械未满级
            if (ConfigOfGunBase.UserGunType[dzi.GunId].starLevel < 5)
            {
                key= dzi.GunId + "" + (ConfigOfGunBase.UserGunType[dzi.GunId].starLevel+1);
                if (Localization.language == "中文")
                {
                    // Next damage adds the next level's propertyValue to the current fire, then
                    // scales by 50: fire 3 with propertyValue 1 shows 200.
                    p_desc.text = "下一级伤害：" + (UpGunLevelList.UList[key].propertyValue
                        + ConfigOfGunBase.UserGunType[dzi.GunId].fire) * 50;
                    p_need.text = "需要" + UpGunLevelList.UList[key].count + "个" + GunpartList.PList[UpGunLevelList.UList[key].debrisId].name
                        + "升级到下一星级";
                }
                else
                {
                    p_desc.text = "Next Damage :" + (UpGunLevelList.UList[key].propertyValue
                                  + ConfigOfGunBase.UserGunType[dzi.GunId].fire) * 50;
                    p_need.text = "Need " + UpGunLevelList.UList[key].count + " " + GunpartList.PList[UpGunLevelList.UList [key].debrisId].name
                    + " to next level";
                }

                needdec.transform.parent.gameObject.SetActive(true);
                // The required part's icon is loaded from Resources under Module/ plus its debris
                // id.
                need_pic.mainTexture = Resources.Load ("Module/"+UpGunLevelList.UList [key].debrisId) as Texture2D;
                // 未持有此部件
                if (UserGunParts.ulist.Count < 1 || (!UserGunParts.ulist.ContainsKey(UpGunLevelList.UList[key].debrisId)))
                {
                    if (Localization.language == "中文")
                    {
                        needdec.text = "材料不足,当前拥有：0";
                    }
                    else
                    {
                        needdec.text = "Material shortage, currently has: 0";
                    }
                    CanUp=false;
                }
                else
                {
                    // 部件足以升级
                    if (UserGunParts.ulist [UpGunLevelList.UList [key].debrisId].count >= UpGunLevelList.UList [key].count) {
                        if (Localization.language == "中文") {
                            needdec.text = "x" + UpGunLevelList.UList [key].count + "(当前拥有"
                            + UserGunParts.ulist [UpGunLevelList.UList [key].debrisId].count + ")";
                        } else {
                            needdec.text = "x" + UpGunLevelList.UList [key].count + "(Currently has " 
                            + UserGunParts.ulist [UpGunLevelList.UList [key].debrisId].count + ")";
                        }

                        CanUp = true;
                    }
                    else
                    {
                        // 只持有部分升级部件
                        if (Localization.language == "中文")
                        {
                              needdec.text = "材料不足,当前拥有：" + UserGunParts.ulist [UpGunLevelList.UList [key].debrisId].count;
                        }
                        else
                        {
                            needdec.text = "Material shortage, currently has:" + UserGunParts.ulist [UpGunLevelList.UList [key].debrisId].count;
                        }

                        CanUp = false;
                    }
                }
            }
            else
            {
               // 枪械已满级
                if (Localization.language == "中文")
                {
               p_desc.text="满级";
                }
                else
                {
                    p_desc.text="MAX Level";
                }
                // At max star level CanUp is cleared, so UpGunStartLevel sends no upgrade.
                CanUp = false;
                needdec.transform.parent.gameObject.SetActive(false);
            }
            // Owned guns need no gold, so the price label is hidden.
            needGold.gameObject.SetActive(false);
        }
        else
        {
        // 此枪未购买
            detail[0].text = (ConfigOfGunBase.GunBase[dzi.GunId].fire*50).ToString();
            detail[1].text = ConfigOfGunBase.GunBase[dzi.GunId].clips.ToString();
            needGold.gameObject.SetActive(true);
            needGold.text = ConfigOfGunBase.GunBase[dzi.GunId].payGold.ToString();
            if (Localization.language == "中文")
            {
            p_desc.text="未解锁";
            }
            else
            {
                p_desc.text="Locked";
            }
            // The part requirement panel is hidden, so unowned guns show only their gold price.
            needdec.transform.parent.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Refuses while the viewer is open and reports a locked gun; otherwise it sends the upgrade
	/// request or reports missing parts. The missing-parts message also appears at max star,
	/// because CanUp is false there.
	/// </summary>
	void UpGunStartLevel()
	{
        // 如果在观察抢的界面,则return
        if (showobj.activeInHierarchy)
        {
            return;   
        }
		if (dzi.locked.activeInHierarchy)
		{
			//show unlockktips  未解锁
			if (Localization.language=="中文")
			{
				PopupPanel.Ask(null, string.Empty, "枪械未解锁，请先解锁枪械。");
			}
			else
			{
				PopupPanel.Ask(null, string.Empty, "Gun not unlock, please unlock gun");
			}

			return;
		}
       //	发送升级协议
        if (CanUp)
        {
        // Message 75 carries the user and gun ids; this object and the method name HadUp are
        // handed to QingQiu for the reply.
        SocketSend.SendMSG_75(UserBo.ub.userId,dzi.GunId);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,	"HadUp")); 
        }
        else
        {
        if (Localization.language == "中文")
        {
            PopupPanel.Ask (null, string.Empty, "材料不足。");
        }
        else
        {
            PopupPanel.Ask (null, string.Empty, "Not enough materials");
        }

      
        }
	}

	void UnLock()
	{
       //	检查金砖是否足够
		if (ConfigOfGunBase.GunBase[dzi.GunId].payGold > UserBo.ub.userVRmb)
		{
			// 充值提示
            if (Localization.language == "中文")
            {
			PopupPanel.Ask(chongzhi, "Jinruchongzhi", "金砖不足，是否前去充值？");
            }
            else
            {
                PopupPanel.Ask(chongzhi, "Jinruchongzhi", "Not enough GB. Recharge now?");
            }
			return;
		}
		//	确认解锁
        if (Localization.language == "中文")
        {
		// Passes this object and UnLockNow to the confirm popup, so the request goes out from
		// UnLockNow rather than from here.
		PopupPanel.Ask(gameObject, "UnLockNow", "是否要花费"+ConfigOfGunBase.GunBase[dzi.GunId].payGold+"金砖解锁此枪？");
        }
        else
        {
            PopupPanel.Ask(gameObject, "UnLockNow", "Use " + ConfigOfGunBase.GunBase[dzi.GunId].payGold + "GB to unlock this gun?");
        }
	}

	void UnLockNow()
	{
       //	发送解锁协议
		SocketSend.SendMSG81(UserBo.ub.userId,dzi.GunId);
        StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadUnLock"));
	}

	void HadUnLock(bool T)
	{
		if (T)
		{
		//刷新枪械信息和金砖数量
			ConfigOfGunBase.BuyGun(dzi.GunId);
            GunButtonAction(nowLocation);
		}
	}

	void HadUp(bool T)
	{
		if (T)
		{
            //播放特效
            GaiZaoHuoHua.Play();
            // Relies on key still holding the recipe from the GetObj call that allowed this
            // request.
            UserGunParts.ulist[UpGunLevelList.UList[key].debrisId].count-=UpGunLevelList.UList[key].count;
            // Raises the entry's level, reselects it, and reruns GetObj so the labels, key and
            // CanUp reflect the new star.
            dzi.GetMesLevelUp(dzi.GunId);
            dzi.OnClick();
            GetObj(dzi);
            for (int i=0; i<UpAni.Length; i++) {
                UpAni[i].Play();
            }
		}
	}
	void Update () {
        if(showobj.activeInHierarchy)
        {
            
            if(Input.GetButtonDown("Fire1"))
            {
                oldpoint = Input.mousePosition;
            }
            if(Input.GetButton("Fire1"))
            {
                // Turn around the vertical axis is deltaTime times horizontal drag times -10: a 5
                // pixel drag at deltaTime 0.02 turns the model -1 degree.
                oldgun.transform.Rotate(Vector3.up*Time.deltaTime*(Input.mousePosition - oldpoint).x * -10);
                // Resetting oldpoint every frame makes the turn follow per-frame movement, not
                // total drag distance.
                oldpoint = Input.mousePosition;
                
            }
        }
	}

	void ShowGun()
	{
        // 展示状态为false时
        if (!showobj.activeInHierarchy)
        {
           

            showgun.parent.gameObject.SetActive(true);
        
            string id;
            // 枪已购买
            if (ConfigOfGunBase.UserGunType.ContainsKey(dzi.GunId))
            {
                // Model table key is the gun id followed by the star level, or 0 for unowned guns;
                // gun 7 at star 3 gives "73".
                id=dzi.GunId + "" + ConfigOfGunBase.UserGunType[dzi.GunId].starLevel;
            }
            else
            {
                // 枪没有购买
                id=dzi.GunId + "0";
            }
    		// The model prefab is loaded from Resources under guns/ plus the table's modeId and
    		// placed at the showgun origin at unit scale.
    		oldgun=Instantiate(Resources.Load("guns/"+GunModleList.GList[id].modeId))as GameObject;
    		oldgun.transform.parent=showgun;
    		oldgun.transform.localScale=new Vector3(1,1,1);
    		oldgun.transform.localPosition=new Vector3(0,0,0);
    		showobj.SetActive(true);
    		// Points the closeshow button's SendMessageTo at this panel.
    		showobj.transform.FindChild("closeshow").GetComponent<SendMessageTo>().tager=gameObject;
        }
	}
	void CloseShow()
	{
        // Destroying the model and hiding showobj lets the list and upgrade handlers run again,
        // since they return early while it is active.
        Destroy (oldgun);
        showgun.parent.gameObject.SetActive(false);
		showobj.SetActive(false);
	}
	}
