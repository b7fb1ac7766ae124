/*
 * Builds one grid row for each entry in PvPReward.List each time the object is enabled, and
 * destroys those rows when it is disabled. On each pass the loop writes the reward's texts and
 * picture into the template's labels before cloning it. Each clone therefore keeps that reward's
 * values even after the next entry overwrites the template.
 */
using UnityEngine;

public class PvpRewardItem : MonoBehaviour {

	public UIGrid grid;
	public GameObject item;
	public UILabel _name;
	public UILabel _desc;
	public UILabel _rank;
	public UITexture _pic;
	private GameObject Clone;
	
	void OnEnable(){

		grid.transform.parent.GetComponent<UIPanel>().SetRect(Screen.width*.5f,0,Screen.width,Screen.height);
		foreach (int item in PvPReward.List.Keys) {
			_name.text = PvPReward.List[item].rewordName;
			_desc.text = PvPReward.List[item].rewordDesc;
			_rank.text = PvPReward.List[item].rewordrank;
			_pic.mainTexture = Resources.Load("mission/" + PvPReward.List[item].picId) as Texture2D;
			Clone = Instantiate(this.item) as GameObject;
			Clone.name = PvPReward.List[item].rewordSort.ToString();
			Clone.transform.parent = grid.transform;
			Clone.transform.localScale = new Vector3(1,1,1);
		}
		// Reposition runs once, after every clone has been parented, so the grid lays out all the
		// rows together.
		grid.Reposition();
		
	}
	
	void OnDisable(){
		foreach (Transform item in grid.transform) {
			
			Destroy(item.gameObject);
		}
	}
}
