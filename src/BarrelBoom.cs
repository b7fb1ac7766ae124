/*
 * An explosive barrel whose blast damage hert is fixed at start from the mission settings. Any
 * BeHert message, whatever its amount, starts Boom. The sphere collider stays on for 0.1 s, and
 * each active Enemy-tagged collider that enters it in that window receives BeHert(hert). Four
 * seconds later the barrel's parent object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BarrelBoom : MonoBehaviour {
	public Transform partcl;
	public GameObject desl;
	public SphereCollider collider_;
	public BoxCollider HITER;
	bool behert;
	public int life=100;
	public int hert=60;
	// Use this for initialization
	void Start () {
		if(MessionControl.attackType==1){
			// In attack type 1 the damage is twice MessionControl.StartType (for example 5 gives
			// 10); otherwise it is twice the user level.
			hert=MessionControl.StartType*2;
		}else{
			hert=UserBo.ub.userLv*2;
		}
	}

	void BeHert(int num){
		if(life>0){
			life-=num;
		}
		tag="Untagged";
		StartCoroutine(Boom());
	}

	IEnumerator Boom(){
		partcl.particleSystem.Play();
		HITER.enabled=false;
		collider_.enabled=true;
		desl.SetActive(false);
		audio.Play();
		yield return new WaitForSeconds(0.1f);
		collider_.enabled=false;
		yield return new WaitForSeconds(4f);
		Destroy(transform.parent.gameObject);
	}
	// Update is called once per frame
	void Update () {
		if(life<=0){
			// Once life is used up, the local x position cycles from 0 up to 0.2 and back to 0
			// every 0.2 s, shaking the barrel in place.
			transform.localPosition=new Vector3(Mathf.Repeat(Time.time,0.2f),0,0);
		}
	}
	void OnTriggerEnter(Collider hit){
		if(hit.tag=="Enemy"&&collider_.enabled&&hit.gameObject.activeInHierarchy){
			hit.SendMessage("BeHert",hert);
		}
	}
}
