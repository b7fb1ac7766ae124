using UnityEngine;

public class HitWall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// While the "attack1" animation plays, any object tagged Wall in the trigger gets a random yaw
	/// between -18 and 18 degrees every physics step.
	/// </summary>
	void OnTriggerStay(Collider trigger) {
		if(trigger.gameObject.tag=="Wall" && animation.IsPlaying("attack1")){
			trigger.transform.localEulerAngles = new Vector3(0,Random.Range(-18f,18f),0);
		}
	}
}
