/*
 * Runs the part combining screen. OnEnable lists every owned part from UserGunParts and selects
 * one, and GetButtonAction shows its PartHC recipe and the most that can be combined. InputNum and
 * DoNum keep the chosen amount between 1 and that limit. GaiZao sends the combine request, and
 * HadHC updates the inventory, rebuilds the list through OnEnable and, via ifUp and HadNum,
 * adjusts the counts on the source and target entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class MoKuaiControl : MonoBehaviour
	{
        public ParticleSystem GaiZaoHuoHua;
		public UILabel HeChengLabel;
		public GameObject item;
		public UIGrid grid;
        public Animation[] UpAni;
		
		public UITexture pic_;
		public UILabel name_;
		public UILabel num_;
		public GameObject[] stars;
		
		GameObject clone;

        /// <summary>
        /// Set by HadHC so the next OnEnable applies the last combine to the list entries.
        /// </summary>
        bool ifUp=false;
        
        /// <summary>
        /// Amount requested in the last combine.
        /// </summary>
        int HadNum;

		public UILabel p_name;
		public UIInput p_num;
		public UILabel p_desc;
		public UILabel p_need;
		public UITexture p_pic;
        List<GameObject> obj_=new List<GameObject>();


		/// <summary>
		/// Selected part id, kept across rebuilds so the same part stays selected while it is still
		/// owned.
		/// </summary>
		int nowId = 1;

		UISprite usp;

		bool CanUp;

		/// <summary>
		/// Most results the held parts allow; 0 at top level or when too few parts are held.
		/// </summary>
		public int canHCnum=1;

	void OnEnable()
	{
        foreach(Transform t1 in grid.transform)
        {
            Destroy(t1.gameObject);
        }
        obj_.Clear();
        grid.transform.DetachChildren();
        if (UserGunParts.ulist.Count < 1)
        {
            if (Localization.language == "中文")
            {
            p_desc.text = "亲 你还没有枪械部件哟！";
            }
            else
            {
                p_desc.text = "Do not have gun-parts！";
            }
            p_name.text=string.Empty;
        p_num.transform.parent.gameObject.SetActive(false);
        }
        else
        {
        // Writes each part's picture, name and count into pic_, name_ and num_, then clones item
        // and stores the part id in SendMessageTo.inter, which Item searches by.
        foreach (int io in UserGunParts.ulist.Keys) {
            pic_.mainTexture=Resources.Load ("Module/" + io) as Texture2D;
            name_.text=GunpartList.PList [io].name;
            num_.text=UserGunParts.ulist[io].count.ToString();
            clone = Instantiate (item)as GameObject;
            clone.transform.parent = grid.transform;
            clone.transform.localPosition = new Vector3 (0, 0, 0);
            clone.transform.localScale = new Vector3 (1, 1, 1);
            clone.GetComponent<SendMessageTo>().inter=io;
            obj_.Add(clone);
        }

        grid.Reposition ();
            // Keeps the previous selection when that part is still listed, otherwise selects the
            // last item.
            if (UserGunParts.ulist.ContainsKey(nowId))
            {
                GetButtonAction(nowId);
            }
            else
            {
                GetButtonAction(obj_[obj_.Count - 1].GetComponent<SendMessageTo>().inter);
            }
            
        
        }
            if (ifUp)
            {
                // Applies the last combine to list item counts; the -4 factor assumes four source
                // parts per result.
                Item(nowId).SendMessage("GetMes",HadNum*-4);
                Item(PartHC.PList[nowId].tagDebId).SendMessage("GetMes",HadNum);
                ifUp=false;
            }
	}
	
	// The list item of a part id.
	GameObject Item(int id)
	{
		return obj_.Find(o => o.GetComponent<SendMessageTo>().inter == id);
	}

	void GetButtonAction(int id)
	{
		nowId=id;
		p_name.text=GunpartList.PList[nowId].name;
		p_desc.text=GunpartList.PList[nowId].desc;
		p_pic.mainTexture=Resources.Load ("Module/" + id) as Texture2D;
		
		// A part whose debLevel is at least the number of part definitions counts as top level and
		// cannot be combined.
		if (GunpartList.PList[nowId].debLevel >= GunpartList.PList.Count)
		{
			HeChengLabel.color=new Color(0.3f,0.3f,0.3f,1f);
			
            if (Localization.language == "中文")
            {
			p_need.text ="最高级别";
            }
            else
            {
                p_need.text = "Max level";            }
			
		


			canHCnum = 0;
			p_num.transform.parent.gameObject.SetActive(false);
			CanUp=false;
		}
		else
		{
			HeChengLabel.color=new Color(1f,1f,1f,1f);
            if (Localization.language == "中文")
            {
                p_need.text = PartHC.PList[nowId].count + "个" + p_name.text
                    + "可以合成1个" + GunpartList.PList[PartHC.PList[nowId].tagDebId].name;
            }
            else
            {
                p_need.text = PartHC.PList[nowId].count + " " + p_name.text
                              + "s can compose 1 " + GunpartList.PList[PartHC.PList[nowId].tagDebId].name;
            }
			
			// Integer division gives whole combines: 9 parts with a recipe count of 4 allow 2.
			canHCnum = UserGunParts.ulist[nowId].count / PartHC.PList[nowId].count;
				
			
			p_num.value = "1";
			p_num.transform.parent.gameObject.SetActive(true);
			CanUp=true;
			
		}
        if (canHCnum <= 0)
        {
            p_num.transform.parent.gameObject.SetActive(false);
            CanUp = false;
        }
		// Greys the previous entry's bac sprite and whitens the new one.
		if (usp != null)
		{
			usp.color=Color.gray;
		}
		usp = Item(id).transform.FindChild("bac").GetComponent<UISprite>();
		usp.color = Color.white;
	}


	/// <summary>
	/// Clamps typed input to 1..canHCnum; an empty field is left as it is.
	/// </summary>
	public void InputNum()
	{
		if (p_num.value!=string.Empty)
		{
			if (int.Parse(p_num.value)>canHCnum)
			{
				p_num.value=canHCnum.ToString();
			}
			else if (int.Parse(p_num.value)<1)
			{
				p_num.value="1";
			}
		}
	}

	/// <summary>
	/// A p of 0 steps down to no less than 1; any other value steps up to no more than canHCnum.
	/// </summary>
	void DoNum(int p)
	{
		if (p==0)
		{
		if (int.Parse(p_num.value)>1)
		{
			p_num.value=(int.Parse(p_num.value)-1).ToString();
		}
		}
		else
		{
			if (int.Parse(p_num.value)<canHCnum)
			{
				p_num.value=(int.Parse(p_num.value)+1).ToString();
			}
		}
	}

	void GaiZao()
	{
		if (CanUp)
		{
//			合成协议
            SocketSend.SendMSG_73(UserBo.ub.userId,nowId,PartHC.PList[nowId].tagDebId,int.Parse(p_num.value));
            HadNum=int.Parse(p_num.value);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,	"HadHC"));
		}
		else
		{           
            if (Localization.language == "中文")
            {
                // HeChengLabel's color doubles as state: white means the part can still combine,
                // so failure means too few parts, and grey means top level.
                if (HeChengLabel.color == new Color(1, 1, 1, 1))
                {
            PopupPanel.Ask (null, string.Empty, "材料不足。");
                }
                else
                {
            PopupPanel.Ask (null, string.Empty, "该模块已是最高级别。");
                }
            }
            else
            {
                if (HeChengLabel.color == new Color(1, 1, 1, 1))
                {
                    PopupPanel.Ask(null, string.Empty, "Need more parts.");
                }
                else
                {
                    PopupPanel.Ask(null, string.Empty, "This part Max level.");
                }
            }
		}

	}

	void HadHC(bool T)
	{

		if (T)
		{
		//播放特效
            GaiZaoHuoHua.Play();
        // The target gains the amount and the source loses amount times the recipe count, with
        // flags 0 and 1. These calls run before OnEnable because GetButtonAction resets p_num to
        // 1.
        UserGunParts.UpDatePart(PartHC.PList[nowId].tagDebId,int.Parse(p_num.value),0);
        UserGunParts.UpDatePart(nowId,int.Parse(p_num.value)*PartHC.PList[nowId].count,1);
        ifUp=true;
        OnEnable();
        UpAni[0].Play();
		}
	}
	}
