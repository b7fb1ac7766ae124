/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class ChangeMessage : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	
	}
}
