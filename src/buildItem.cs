/*
 * Fills one item of the build menu for a BuildList key and handles clicks on it. GetMes sets the
 * cost, name and picture, then greys out the item when the player cannot afford it or a building
 * rule forbids it. OnClick passes the key to All and puts the cost in ColliderPut.needGold for the
 * steps that follow.
 */
using UnityEngine;

public class buildItem : MonoBehaviour
{

	public GameObject All; 
	public UITexture pic;
	public UILabel money;
	public UILabel nameT;
	public string _name;

	public XSZD xszd;

	private static System.Collections.Generic.Dictionary<string, int> gs ;

	public int needGold = 1000;

	public bool canBuild = true;
	
	string nowkey = string.Empty; 
	/// <summary>
	/// Gets the mes.
	/// </summary>
	/// <param name="key">Key.</param>
	void GetMes(string key)
	{
		nowkey = key;
		needGold = BuildList.BList [key].updateGold;
		_name = BuildList.BList [key].name;
		
		money.text = needGold.ToString ();
		nameT.text = _name;
		
		pic.mainTexture = Resources.Load ("building/" + key) as Texture2D;
		
		// Affordability is checked against userVRmb. When it is too low, the price turns red and
		// canBuild is cleared.
		if (UserBo.ub.userVRmb < needGold) {
			pic.color = Color.gray;
			money.color = Color.red;
			canBuild = false;
		} else {
			pic.color = Color.white;
			money.color = Color.white;
			canBuild = true;
		}
		
		bool CanShow = true;
		// Each key has its own rule. 80011 is allowed only when none has been built yet. 80021 is
		// allowed while haremCount is below the value stored under "8001" plus buildLv (so buildLv
		// 2 reads "80012"), and only if at least one building exists. 80031 also needs buildLv of
		// at least 3. Every other key just needs one existing building.
		switch (key) {
		case "80011":
			if (CreatBuilding.dbyCount > 0) {
				CanShow = false;
			}
			break;

		case "80021":
			if (CreatBuilding.haremCount >= BuildList.BList ["8001" + CreatBuilding.buildLv].value || HadBuildList.HList.Count < 1) {
				CanShow = false;
			}
			break;
		case "80031":
			if (CreatBuilding.ckCount > 0 || HadBuildList.HList.Count < 1 || CreatBuilding.buildLv < 3) {
				CanShow = false;
			}
			
			break;

		case "80041":
			if (CreatBuilding.bgcCount > 0 || HadBuildList.HList.Count < 1) {
				CanShow = false;
			}
			
			// This runs whatever CanShow ends up as. It hands this item to xszd and, if xszd is
			// inactive and JuQingList.List[2].isSuccess is 0, activates it, stops its animation
			// and sends it GetActionDo.
			xszd.tager = this.transform;
			xszd.step2 [1] = this.gameObject;
			
			if (!xszd.gameObject.activeInHierarchy) {
				if (JuQingList.List [2].isSuccess == 0) {
					xszd.gameObject.SetActive (true);
					XSZD.cando = true;
					xszd.anim.Stop ();
					xszd.gameObject.SendMessage ("GetActionDo");
				}
			} 
			break;
		default:
			if (HadBuildList.HList.Count < 1) {
				CanShow = false;
			}
			break;
		}
		
		// Turning off the collider stops clicks from reaching OnClick. canBuild is cleared even if
		// the player could afford the building.
		if (!CanShow) {
			this.collider.enabled = false;
			pic.color = Color.gray;
			nameT.color = Color.gray;
			canBuild = false;
		}
	}

	public UnityEngine.AudioSource s_Click;
	public UnityEngine.AudioSource s_Error;

	void OnClick ()
	{
		// Key 80021 is checked before canBuild. While Talking.Store is false, it only shows a
		// popup.
		if (nowkey == "80021" && !Talking.Store) {
			if (Localization.language == "中文") {
				PopupPanel.Ask (null, string.Empty, "本版本暂未开放");
			} else {
				PopupPanel.Ask (null, string.Empty, "This function not opened");
			}
			return;
		}
		if (canBuild) {
			s_Click.Play ();
			All.SendMessage ("SetBuildPoint", nowkey);
			// ColliderPut.needGold is static, so buildUp.Upbuild reads the cost set here.
			ColliderPut.needGold = this.needGold;
		} else {
			s_Error.Play ();
		}
	}
	
	/// <summary>
	/// Forwards this item's key to All as ItemShowDec.
	/// </summary>
	void ShowDec ()
	{
		All.SendMessage ("ItemShowDec", nowkey);
	}
}
