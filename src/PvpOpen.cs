/*
 * GetAction opens the JingJi view for 1 and the Tuandui view for 2; any other number does nothing.
 */
using UnityEngine;

public class PvpOpen : MonoBehaviour {
	public CreatBuilding All;
	// Use this for initialization
	void Start () {
	
	}

	void GetAction(int num){
		switch(num){
		case 1:
			All.JingJi();
			break;
		case 2:
			All.Tuandui();
			break;		
		case 3:
			break;		
		default:
			break;
		}
	}
}
