/*
 * Builds one list item per parsed city under a UIGrid, then lays the items out.
 */
using UnityEngine;

public class CityShow : MonoBehaviour {

	public GameObject item;
	public UIGrid grid;
	// Use this for initialization
	void Start () {
		
		// Panel height scales with screen height against a 640 base; a 1280 px screen gives 717.6.
		grid.transform.parent.GetComponent<UIPanel>().SetRect(0,-395,2048,358.8f*Screen.height/640f);
		Debug.Log("关卡数量: "+CityList.List.Count);
		
		foreach (int key in CityList.List.Keys) {
			GameObject go=Instantiate(item) as GameObject;
			go.transform.parent=grid.transform;
			go.transform.localScale=new Vector3(1,1,1);
			go.transform.localPosition=new Vector3(0,0,0);
			// Each item receives its city key through GetMes and is named after the city's sort
			// value.
			go.SendMessage("GetMes",key);
			go.name=CityList.List[key].sort.ToString();
		}
		grid.Reposition();
	}
	
}
