using UnityEngine;

/// <summary>
/// Only holds two colours, editable in the inspector; it has no behaviour of its own.
/// </summary>
public class ZombieColorArea : MonoBehaviour {
	public Color AreaColor = new Color(0.48f, 0.48f, 0.48f, 1);
	public Color RimColor = new Color(0.7f, 0.55f, 0.25f, 1);



	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
