/*
 * Sizes a drop list panel from a 960 by 640 layout. GetList clears the grid and creates one entry
 * per itemPick.itemPickList item. Each entry gets its index through GetMesSkill for type 1 or
 * GetMesParts otherwise.
 */
using UnityEngine;

public class ItemDrop : MonoBehaviour {


	public UIPanel ThisPanel;
	public GameObject ListItem;		//条目
	public GameObject MyGrid;		//父物体
	
	private GameObject clone;

	// Use this for initialization
	void Start () {
	
		// On 1920 by 1080 the width becomes 694*2 = 1388 and the y offset -130*1.6875 ≈ -219.
		ThisPanel.SetRect(0f,-130f*Screen.height/640f,694f*Screen.width/960f,200f*Screen.height/640f);
		MyGrid.transform.localPosition = new Vector3(-264f*Screen.width/960f,-130f*Screen.height/640f,-68f);
	}
	
	void GetList(){
		int i = 0;
		//清除自身子物体
		foreach(Transform item in MyGrid.transform){
			Destroy(item.gameObject);
		}
		for(int n = 0;n<itemPick.itemPickList.Count;n++){
			clone=Instantiate(ListItem) as GameObject;
			clone.transform.parent = MyGrid.transform;
			// Entries sit 160 units apart along x: index 2 lands at 320.
			clone.transform.localPosition = new Vector3((i*160),0,0);
			clone.transform.localScale = new Vector3(1,1,1);
			clone.gameObject.SetActive(true);
			clone.name="ListItem"+n;
			if(itemPick.itemPickList[n].Type==1){
				//建筑材料
				clone.SendMessage("GetMesSkill",n);
			}else{
				//卡牌
				clone.SendMessage("GetMesParts",n);
			}
			
			i++;
			Debug.Log("Add drop item"+i);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
