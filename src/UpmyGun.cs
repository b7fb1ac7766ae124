/*
 * Gun upgrade list. OnEnable builds one UpgunMes item per owned gun and opens the gun named in
 * dingwei. Showgun opens the UpGun panel for the clicked item and keeps it in gunmes so UpGun can
 * refresh its label. OnDisable destroys the items and gives camera dragging back.
 */
using UnityEngine;
using Boomlagoon.JSON;

public class UpmyGun : MonoBehaviour {
	public GameObject item;
	public UIGrid grid;
	public GameObject up_panel;
	public GameObject CreateButton;
	public GameObject BackButton;
	public GameObject ParentBuilding;

	private GameObject Clone;

	public int dingwei;
	[HideInInspector]

	public UpgunMes gunmes;

	void Start () {
		// Scales a 300×550 clip area from a 960×640 base to the current screen size.
		grid.transform.parent.GetComponent<UIPanel>().SetRect(0,-20,300*Screen.width/960f,550*Screen.height/640f);
	}

	void OnEnable () {
		ParentBuilding.SendMessage ("CancelSelect");
		CameraRect.UserDrag = false;
		foreach (int i in ConfigOfGunBase.UserGunType.Keys) {
			Clone = Instantiate(item)as GameObject;

			Clone.transform.parent = grid.transform;
			Clone.transform.localScale = new Vector3(1,1,1);
			Clone.transform.localPosition = new Vector3(0,0,0);
			Clone.SetActive(true);
			Clone.SendMessage("GetMes",i);
			// The gun the prompt asked for is opened at once.
			if(dingwei!=0&&dingwei==i){
				Debug.Log(dingwei);
				Clone.SendMessage("OnClick");
				dingwei = 0;
			}
		}

		grid.Reposition();
	}

	public void Showgun (UpgunMes uid) {
		gunmes = uid;
		up_panel.SetActive(true);
		up_panel.SendMessage("ShowMes",gunmes.ID);
	}

	/// <summary>
	/// Items are rebuilt on every enable, so they are destroyed here to avoid duplicates.
	/// </summary>
	void OnDisable () {
		foreach (Transform child in grid.transform) {
			Destroy(child.gameObject);
		}
		CameraRect.UserDrag = true;
	}

	private void CloseThis () {
		CreateButton.gameObject.SetActive (true);
		BackButton.gameObject.SetActive (true);
		up_panel.SetActive (false);
		this.gameObject.SetActive (false);
	}
}
