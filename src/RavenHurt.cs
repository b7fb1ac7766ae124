/*
 * Flies a single raven around a centre point. It moves forward and turns toward a random point on
 * a sphere of radius rack around tager. BeHert marks it dead once, shakes the camera and starts
 * GetHurt. GetHurt plays the hurt animation and blood, sends GetHert to tagerToSend after 0.7 s,
 * and destroys the raven 0.2 s later. While dead, Update makes it fall instead of fly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ****raven ai control
/// </summary>
public class RavenHurt : MonoBehaviour {

	
	private Transform my ;
	public Vector3 randomPosition;
	private float dis;
	public float movespeed = 10f;
	public float rotatespeed = 5f;
	//传给他飞翔的中心点
		public Transform tager;
	
	private Transform myPlayer;
	
	//生命值
	private int Life = 1;
	
	//动画部分
	public Transform ani;
	
	private float attackDistance;
	
	public float rack = 10f;
	//死亡效果组件
	public GameObject hertshow;
	
	public ParticleSystem MyBlood;
	
	public Transform tagerToSend;
	
	//是否死亡
	private bool ifDead = false;
	
	// Use this for initialization
	void Start () {
		my=transform;
		randomPosition =my.position;
		
		if(myPlayer == null){
			myPlayer = GameObject.FindWithTag("Player").transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//飞翔动画
		if(!ifDead){
			
		ani.animation.Play("fly");
		my.Translate(Vector3.forward*Time.deltaTime*movespeed);
		my.rotation =Quaternion.Slerp(my.rotation,Quaternion.LookRotation(randomPosition-my.position),Time.deltaTime*rotatespeed);
		dis = Vector3.Distance(randomPosition,my.position);
		// A new target is picked once the raven is within 4 units, before it arrives, so it keeps
		// circling tager instead of settling on a point.
		if(dis <4){
			randomPosition = Random.onUnitSphere * rack + tager.position;
		}
		}else{
			if(!ani.animation.IsPlaying("hurt")){
				ani.animation.Play("hurt");
			}
			// Dead ravens fall 6 units per second and keep playing the hurt animation until
			// GetHurt destroys them.
			my.position = new Vector3(my.position.x,my.position.y-6*Time.deltaTime,my.position.z);
		}
	}//当受到攻击时的执行部分
	
	private  IEnumerator GetHurt(){
		
	
		ani.animation.Play("hurt");
		MyBlood.Play();
		yield return new WaitForSeconds(.7f);
		tagerToSend.SendMessage("GetHert");
		yield return new WaitForSeconds(.2f);
		Destroy(my.gameObject);
	}//被打死执行部分
	
	public void BeHert(int num){
		// Because ifDead is set at once, extra hits during the 0.9 s death sequence neither
		// restart the coroutine nor send GetHert again.
		if(!ifDead){
			ifDead = true;
			CameraControl.DidHit = true;//让相机震动
			
			StartCoroutine("GetHurt");
		}

	}//对外接口，被打后执行的函数
}
