/*
 * Lists every reward entry of JLList.CDK[rtype].list_ as a clone of item in grid, writing each
 * entry's value, name and picture into the shared labels just before its clone is made. OnDisable
 * empties the grid for the next call.
 */
using UnityEngine;


public class LBMes2 : MonoBehaviour {

	public GameObject item;
	public UIGrid grid;
	
	public UILabel num;
	public UILabel _name;
	public UITexture pic;
	
	private GameObject Clone;
	void Start()
	{
		// Width and height scale with the screen against a 960x640 base.
		grid.transform.parent.GetComponent<UIPanel>().SetRect(0,0,620*Screen.width/960f,400*Screen.height/640f);
	}

	void GetMes(int rtype)
	{
		for(int k = 0;k < JLList.CDK[rtype].list_.Count;k++)
		{
			num.text = JLList.CDK[rtype].list_[k].value.ToString();
			// Type 5 is a skill from SkillList.SkillsDic, 6 money, 9 a gun part with a Module
			// picture and 12 gold. Type 1 and unknown types change only the number.
			switch(JLList.CDK[rtype].list_[k].type)
			{ 
			case 1 : 
				break;
			case 5 : 
				_name.text = SkillList.SkillsDic[JLList.CDK[rtype].list_[k].itemId].name;
				pic.mainTexture = Resources.Load("Skills/" + SkillList.SkillsDic[JLList.CDK[rtype].list_[k].itemId].id) as Texture2D;
				break;
			case 6 : 
				if(Localization.language == "中文")
					_name.text = "钞票";
				else
					_name.text = "Money";
				pic.mainTexture = (Texture2D)Resources.Load("Others/money");
				break;
			case 9 : 
				_name.text = GunpartList.PList[JLList.CDK[rtype].list_[k].itemId].name;
               	pic.mainTexture = Resources.Load("Module/" + JLList.CDK[rtype].list_[k].itemId) as Texture2D;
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
