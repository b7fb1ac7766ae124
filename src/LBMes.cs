/*
 * Reward detail panel. GetMes lists every entry of HYDList.RewardList[rtype] as a clone of item in
 * grid, and OnDisable destroys the clones so the next opening starts from an empty grid.
 */
using UnityEngine;

public class LBMes : MonoBehaviour {

	public GameObject item;
	public UIGrid grid;
	
	public UILabel num;
	public UILabel _name;
	public UITexture pic;
	
	private GameObject Clone;
	void Start()
	{
		// Sizes the clipping panel from a 960x640 layout; for example, at 1920x1080 it becomes
		// 1240 by 675.
		grid.transform.parent.GetComponent<UIPanel>().SetRect(0,0,620*Screen.width/960f,400*Screen.height/640f);
	}

	void GetMes(int rtype)
	{
		for(int k = 0;k < HYDList.RewardList[rtype].lbList.Count;k++)
		{
			// Each pass writes the entry into num, _name and pic before cloning item. Type 1 and
			// unknown types keep the previous entry's name and picture.
			num.text = HYDList.RewardList[rtype].lbList[k].value.ToString();
			switch(HYDList.RewardList[rtype].lbList[k].type)
			{ 
			case 1 : 
				break;
			case 5 : 
				_name.text = SkillList.SkillsDic[HYDList.RewardList[rtype].lbList[k].itemId].name;
				pic.mainTexture = Resources.Load("Skills/" + SkillList.SkillsDic[HYDList.RewardList[rtype].lbList[k].itemId].id) as Texture2D;
				break;
			case 6 : 
				if(Localization.language == "中文")
					_name.text = "钞票";
				else
					_name.text = "Money";
				pic.mainTexture = (Texture2D)Resources.Load("Others/money");
				break;
			case 9 : 
				_name.text = GunpartList.PList[HYDList.RewardList[rtype].lbList[k].itemId].name;
               	pic.mainTexture = Resources.Load("Module/" + HYDList.RewardList[rtype].lbList[k].itemId) as Texture2D;
				break;
			case 12 : 
				if(Localization.language == "中文")
					_name.text = "金砖";
				else
					_name.text = "Gold";
				pic.mainTexture = (Texture2D)Resources.Load("Others/gold");
				break;
			default :
				break;	
			}
			Clone = Instantiate(item) as GameObject;
			Clone.transform.parent = grid.transform;
			Clone.transform.localPosition = new Vector3(0,0,0);
			Clone.transform.localScale = new Vector3(1f,1f,1f);
		}		
		grid.Reposition();	
	}
	
	void CloseThis(){
		gameObject.SetActive(false);
	}
	
	void OnDisable()
	{
		foreach(Transform child in grid.transform) {
			Destroy(child.gameObject);
		}	
	}
}
