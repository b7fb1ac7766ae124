/*
 * Fills the upgrade panel for the owned building whose id matches the static _ID. It looks up the
 * next level's BuildList row, shows the current and next pictures, levels and cost, and sets the
 * icon to show whether the player can pay. Upbuild either opens a popup that leads to chongzhi or
 * asks CB to start the upgrade.
 */
using UnityEngine;

public class buildUp : MonoBehaviour
{
	public GameObject CanUp;
	public GameObject CanNot;

	public static int _ID;
	
	public static string _name;
	
	public UITexture pic1;
	public UITexture pic2;
	public UISprite icon;
	public UILabel ThisName;
	
	public UILabel _name1;
	public UILabel _name2;

	public CreatBuilding CB;
	
	int buildId;

	public UILabel money;
	public GameObject chongzhi;
	private int needgold = 1200;
	void OnEnable ()
	{
		// If no entry matches _ID, m stays 0 and the first owned building is shown.
		int m =0;
		for (int i=0;i<HadBuildList.HList.Count;i++) {
			if(HadBuildList.HList[i].id == _ID)
			{
				m = i;
				buildId = HadBuildList.HList[i].buildId;
				break;
			}
		}
		
		ThisName.text = _name;
		// The key is the next level's row, for example buildId 8002 at level 2 gives "80023". That
		// row must exist even at level 5.
		string key = HadBuildList.HList[m].buildId+string.Empty+(HadBuildList.HList[m].buildLv+1);
		Debug.Log("升级建筑等级：" + key);
		// An updateType of 1 prices the upgrade in updateCash; any other type uses updateGold.
		if (BuildList.BList[key].updateType == 1)
		{
			needgold = BuildList.BList[key].updateCash;
		}else{
			needgold = BuildList.BList[key].updateGold;
		}
		int level = 1;
		CanUp.gameObject.SetActive (true);
		CanNot.gameObject.SetActive (false);
		// At level 5 the CanNot panel replaces CanUp.
		switch (HadBuildList.HList[m].buildLv) {
		case 1:
			level = 1;
			break;
		case 2:
			level = 2;
			break;
		case 3:
			level = 3;
			break;
		case 4:
			level = 4;
			break;
		case 5:
			CanUp.gameObject.SetActive (false);
			CanNot.gameObject.SetActive (true);
			break;
		}
		// The pictures are keyed by buildId plus level, for example "building/80022" and
		// "building/80023".
		pic1.mainTexture = Resources.Load ("building/"+buildId+string.Empty+level) as Texture2D;
		pic2.mainTexture = Resources.Load ("building/"+buildId+string.Empty+(level+1).ToString()) as Texture2D;
		
		_name1.text = "Lv:" + HadBuildList.HList [m].buildLv.ToString ();
		_name2.text = "Lv:" + (HadBuildList.HList [m].buildLv + 1).ToString ();
		
		money.text = needgold.ToString ();

		// The icon and price color compare userMoney with needgold from this panel.
		if (UserBo.ub.userMoney >= needgold) {
			icon.spriteName = "levelup1";
			money.color = Color.white;
		}else{
			icon.spriteName = "levelup0";
			money.color = Color.red;
		}
	}

	void Upbuild ()
	{
		// This check reads the static ColliderPut.needGold that buildItem.OnClick sets, and
		// compares userMoney with it.
		if (UserBo.ub.userMoney < ColliderPut.needGold) {
			if (Localization.language == "中文") {
				PopupPanel.Ask (chongzhi, "Jinruchongzhi", "钞票不足，无法升级");
			} else {
				PopupPanel.Ask (chongzhi, "Jinruchongzhi", "Need more cash.");
			}
		} else {
			CB.ButtonAction ("biginUp");
		}
	}
}
