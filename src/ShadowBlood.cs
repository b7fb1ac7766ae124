/*
 * Drives a projector shadow under a character. The shadow stays hidden until the Hip object is
 * active in the hierarchy. Once a ZombieDie message arrives, it switches the projected texture to
 * Blood a single time and keeps following Hip horizontally while rising each frame.
 */
using UnityEngine;


public class ShadowBlood : MonoBehaviour {
public Transform Hip;
public Projector Shadow;
public Texture Blood;
private bool _ifDead = false;
private bool _switched = false;
private Material ma;

	// Use this for initialization
	void Start () {
		// The material is copied so that swapping its texture affects only this projector, not
		// others sharing the original material.
		ma = new Material (Shadow.material);
		Shadow.material = ma;
		Shadow.enabled = false;
	}
	
	void ZombieDie (){
		_ifDead = true;
		// On death the projector drops 7 units below its current height and snaps to Hip's x and
		// z.
		Shadow.transform.position = new Vector3 (Hip.transform.position.x,Shadow.transform.position.y-7,Hip.transform.position.z);
	}
	// Update is called once per frame
	void Update () {
		if (Hip.gameObject.activeInHierarchy && !Shadow.enabled)
			Shadow.enabled = true;
		if (_ifDead) {
			if (!_switched){
			Shadow.material.SetTexture("_ShadowTex",Blood);
			_switched = true;
			}
			// It rises 5 units per second, independent of frame rate, while x and z keep tracking
			// Hip.
			Shadow.transform.position = new Vector3 (Hip.transform.position.x,Shadow.transform.position.y+(5 * Time.deltaTime),Hip.transform.position.z);
		}

	}
}
