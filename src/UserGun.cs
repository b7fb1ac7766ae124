using UnityEngine;

/// <summary>
/// Has no behaviour at present.
/// </summary>
public class UserGun : MonoBehaviour {




	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

      
	}


}
