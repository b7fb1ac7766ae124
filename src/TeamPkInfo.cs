/*
 * Empty component; its Start and Update methods do nothing.
 */
using UnityEngine;

public class TeamPkInfo : MonoBehaviour {
    

	void Start () 
    {
	
	}
	void Update () 
    {
	
	}
}
