/*
 * At start, reads a map id from the mission start type and deactivates the objects listed for that
 * map's group, leaving the other seven groups untouched.
 */
using UnityEngine;

public class HideSceneObj : MonoBehaviour {
	
	public GameObject[] scene1;
	
	public GameObject[] scene2;
	
	public GameObject[] scene3;
	
	public GameObject[] scene4;
	
	public GameObject[] scene5;
	
	public GameObject[] scene6;
	
	public GameObject[] scene7;
	
	public GameObject[] scene8;
	// Use this for initialization
	void Start ()
	{
		// The id is the three characters from index 5 of StartType's text; for example, "012"
		// there gives 12, so mapType is 11%8+1 = 4 and scene4 is hidden. A shorter or non-numeric
		// text throws.
		int mapId = int.Parse(MessionControl.StartType.ToString().Substring(5,3));
		// Maps ids 1..8, 9..16, ... onto scene groups 1..8; a map id of 0 hides nothing.
		int mapType = (mapId-1)%8+1;
		Debug.Log("mapType   " + mapType);
		switch(mapType)
		{
			case 1:
				
				foreach(GameObject obj in scene1)
				{
					// Null slots in the inspector arrays are skipped.
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 2:
				foreach(GameObject obj in scene2)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 3:
				foreach(GameObject obj in scene3)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 4:
				foreach(GameObject obj in scene4)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 5:
				foreach(GameObject obj in scene5)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 6:
				foreach(GameObject obj in scene6)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 7:
				foreach(GameObject obj in scene7)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			case 8:
				foreach(GameObject obj in scene8)
				{
					if(obj!=null)
						obj.SetActive(false);
				}
				break;
			default:
				break;	
		}
		
		
		
	}
}
