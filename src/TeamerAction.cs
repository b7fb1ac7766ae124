/*
 * Drives an AI teammate on a NavMeshAgent. Start spawns the "mm/gril_1" model as its body. Update
 * picks the next TeamAI.nowPoint waypoint on a timer and restarts from the first waypoint when
 * TeamAI.oldpoint changes. Within 4 units of its current waypoint it aims at a found target and
 * fires. Each shot calls BeHert(15) on the target, at most once per attackRate seconds, and a
 * reload follows every 6 shots.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class TeamerAction : MonoBehaviour {
	public enum AType{
		玩家最近,
		自身最近,
		随机目标,
	}
	public AType aiType=AType.随机目标;
	
	private NavMeshAgent NMA;
	public float moveInteral;
	public float randValue;

	public Transform body;
	public ParticleSystem firpart;

	private float nextdo;
	private int i_;
	private Transform movetager;
	private float dis;
	private float addSpeed;
	private GameObject Attack_tag;
	private int oldcount;
	public float attackRate=0.4f;
	private float nextfire;

	private ColliderHert CH;
	private int firecunt;
	void Start () {
		GameObject Body_obj=Instantiate(Resources.Load("mm/gril_1")) as GameObject;
		body=Body_obj.transform;
		body.parent=transform;
		body.localRotation=new Quaternion(0,0,0,0);
		body.localScale=new Vector3(1,1,1);
		body.localPosition=new Vector3(0,0,0);
		NMA=transform.GetComponent<NavMeshAgent>();
		movetager=transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.time>nextdo){
			// Next waypoint change comes after moveInteral plus a random extra of up to randValue
			// seconds.
			nextdo=moveInteral+Time.time+Random.Range(0,randValue);
			GetNextPoint();
		}
		if(movetager!=null){
			dis=Vector3.Distance(transform.position,movetager.position);
			if(dis>4){
				body.animation.CrossFade("run");
			}else{
				if(Attack_tag!=null){
					// A dead target is dropped here, so GetAttackTag looks for a new one on a
					// later frame.
					if(CH.life<=0){
						Attack_tag=null;
						CH=null;
					}
					if(CH!=null){
						// Quaternion.Angle never exceeds 180, so this only blocks firing when
						// facing exactly opposite the target's rotation.
						if(Quaternion.Angle(transform.rotation,Attack_tag.transform.rotation)<180){
							if(firecunt<6){
								if(Time.time>nextfire&&!body.animation.IsPlaying("reload")){
									nextfire=Time.time+attackRate;
									body.animation.CrossFade("fire");
									CH.BeHert(15);
									firecunt++;
								}
							}else{
								body.animation.CrossFade("reload");
								firecunt=0;
							}
						}
						// Turns at most 10 degrees per frame. The target point is flattened to
						// this object's height so the body only yaws.
						transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(new Vector3(Attack_tag.transform.position.x,transform.position.y,Attack_tag.transform.position.z) - transform.position), 10);
					}
					if(!body.animation.IsPlaying("fire")&&!body.animation.IsPlaying("reload")){
						body.animation.CrossFade("aim");
					}
				}else{
					body.animation.CrossFade("aim");
					GetAttackTag();
				}
			}
		}
		if(oldcount!=TeamAI.oldpoint){
			i_=0;
			GetNextPoint();
			oldcount=TeamAI.oldpoint;
		}
	}

	void GetNextPoint(){
		// Speed grows with the distance from the last waypoint to the next; a 45-unit gap gives 12
		// + 45/15 = 15.
		addSpeed=Vector3.Distance(movetager.position,TeamAI.nowPoint[i_].position);
		NMA.speed=12+addSpeed/15;
		NMA.SetDestination(TeamAI.nowPoint[i_].position);
		movetager=TeamAI.nowPoint[i_];
		i_++;
		// The index wraps to 0 after the last waypoint, so the route loops.
		if(i_>=TeamAI.nowPoint.Length){
			i_=0;
		}
	}

	void GetAttackTag(){
		switch(aiType){
		case AType.随机目标:
			// Takes the first active object named "Collider_head" found in the scene.
			if(GameObject.Find("Collider_head")){
				Attack_tag=GameObject.Find("Collider_head");
				CH=Attack_tag.GetComponent<ColliderHert>();
			}
			break;
		case AType.玩家最近:

			break;
		case AType.自身最近:

			break;
		}
	}
}
