using UnityEngine;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// Shows one named panel at a time. Start indexes the panels by GameObject name. The static
/// ShowName only records the request, so any caller can use it, and the next Update hides the
/// previous panel and activates the requested one.
/// </summary>
public class ShowPanelControl : MonoBehaviour {

	public GameObject[] panels;

	Dictionary<string, GameObject> OBJS = new Dictionary<string, GameObject> ();

	GameObject oldOBJ;
	static string getname;
	static bool nowdo = false;

	void Start () {
		for (int j = 0; j < panels.Length; j++) {
			if (panels!=null&&!OBJS.ContainsValue(panels[j])){
				OBJS.Add(panels[j].name,panels[j]);
			}
		}
	}

	public static void ShowName(string name_){
		getname = name_;
		nowdo = true;
	}
	
	void Update () {
		if (nowdo) {
			if(oldOBJ!=null){
				oldOBJ.SetActive(false);
				oldOBJ=null;
			}
			// An empty name only hides the previous panel; any other name must be one of the
			// indexed panel names.
			if (getname!=string.Empty){
				OBJS[getname].SetActive(true);
				oldOBJ=OBJS[getname];
			}
			nowdo = false;
		}
	}
}
