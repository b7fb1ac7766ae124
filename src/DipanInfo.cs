using UnityEngine;

public class DipanInfo : MonoBehaviour {
    public GameObject main;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Only hides main; nothing else is reset.
	/// </summary>
	void close(){
		
		main.SetActive(false);
	}
}
