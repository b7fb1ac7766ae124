/*
 * Fills a store grid for the tab stored in oldlocation. AskMes sends the request and passes the
 * method name HadGetMes to the ShuJuQingQiu.QingQiu coroutine. On success the grid is emptied and
 * one item is cloned for each key in StoreList.Dic.
 */
using UnityEngine;

public class StoreControl : MonoBehaviour {
	public GameObject item;
	public UIGrid grid;
	/// <summary>
	/// Static, so the last selected tab survives reopening the store.
	/// </summary>
	public static int oldlocation=1;
	public UILabel Gold;
	GameObject clone;

	void Start () {
		AskMes ();
	}
	void AskMes(){
		SocketSend.SendMSG3 (UserBo.ub.userId, oldlocation);
		StartCoroutine (ShuJuQingQiu.QingQiu (gameObject, "HadGetMes"));
	}
	void HadGetMes(bool T){
		if (T) {
						foreach (Transform i in grid.transform) {
								Destroy (i.gameObject);
						}
						// Destroy takes effect only at frame end, so detaching the children keeps
						// Reposition from laying out the old ones with the new.
						grid.transform.DetachChildren ();
			foreach (int j in StoreList.Dic.Keys) {
				//实例化元素
				clone = Instantiate (item) as GameObject;
				clone.transform.parent = grid.transform;
				clone.transform.localScale = new Vector3 (1, 1, 1);
				clone.transform.localPosition = new Vector3 (0, 0, 0);
				grid.Reposition ();
				// Each clone receives "location_id", for example "1_25", which StoreItem.GetMes
				// splits on the underscore.
				clone.SendMessage ("GetMes", oldlocation + "_" + j);
			}
			if(grid.transform.parent.GetComponent<SpringPanel>()){
				SpringPanel sp = grid.transform.parent.GetComponent<SpringPanel>();
				sp.target = new Vector3(0,0,-5);
				sp.enabled = true;
			}
				} else {
				}
	}
	/// <summary>
	/// Sends a new request only when the tab actually changes.
	/// </summary>
	public void GetAction(int location){
		if (location != oldlocation) {
			Debug.Log("按钮Location："+location);
			oldlocation = location;
			AskMes ();
		}
	}
    void FixedUpdate()
    {
       Gold.text = "x"+ UserBo.ub.userVRmb;
    }
    void CloseStore()
    {
        this.gameObject.SetActive(false);
    }
}
