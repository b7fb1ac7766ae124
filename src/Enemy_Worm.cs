using UnityEngine;

public class Enemy_Worm : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Starts at a random height between 3.1 and 5.
        transform.localPosition = new Vector3(0, Random.Range(3.1f, 5f), 0);
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Drops at 8 units per second until it passes 0.
        if (transform.localPosition.y > 0)
        {
            transform.localPosition = new Vector3(0, transform.localPosition.y - 8 * Time.deltaTime, 0);
        }
	}
}
