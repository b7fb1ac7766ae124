/*
 * Drives a raven enemy once MessionControl.hadstart is set. The first frame after that only
 * activates the ravens object, and every later frame calls EnemyMove, which chases the player with
 * the NavMeshAgent. Inside stopDistance the raven stops and attacks through OnHert, at most once
 * every attack_add seconds. GetHert, received as a message, counts lost ravens, thins the feather
 * particles and destroys this object once the count reaches the length of raven.
 */
using UnityEngine;
using System.Collections;


public class RavenAI : MonoBehaviour {
	public ParticleSystem Feathers;

	public Transform myPlayer;
	//该乌鸦敌人
	public Transform ravenEnemy;
	//navmeshAgent控制属性
    public NavMeshAgent ravenNav;
	//攻击距离
	private float dis;

	public float moveSpeed = 1f;
	public float stopDistance = 7f;
	public int attack_hert =10;
	//控制是否追上前
	public bool isNavEabled = true;
	//是否处于自由移动状态
	private bool isFreeMoving = false;
	public float nextmove;
	public Vector3 tagetPoint;
	public float randomSpeed;
	//生命值
	public int Life = 100;

	public ParticleSystem part;
	public Transform[] raven;
	public Transform xuetiao;
	private bool isDie;
	public GameObject ravens;
	private int DS =0;
	private bool first = true;//开局只能出现一只
	public float attack_add = 1;
	private float nextdo = 0;
	
	
	// Use this for initialization
	void Start () {
	
	if(myPlayer == null){
			myPlayer = GameObject.FindWithTag("Player").transform;
		
		}
		
		//NavMeshAgent 基本设置
		ravenNav = GetComponent<NavMeshAgent> ();
	    ravenNav.speed = moveSpeed;
	
	}//end start
	
	// Update is called once per frame
	void Update () {
		if(MessionControl.hadstart){
			// first is cleared here, so chasing only starts on the frame after the ravens are
			// activated.
			if(first){Debug.Log("hadstart");ravens.gameObject.SetActive(true);first = false;}
			else{
			EnemyMove();
			}
		}
		
	}//end update
	
	private void EnemyMove(){
		
		Debug.Log("move!!!!");
		if(part!= null){
			part.Play();
		}
		
		dis = Vector3.Distance (myPlayer.transform.position, transform.position);

		if (dis <= stopDistance) {
			// nextdo holds the earliest time the next hit may land. With attack_add 1 and a hit at
			// 5.0 s, the next hit can only come after 6.0 s.
			if(Time.time >nextdo){
				nextdo = Time.time + attack_add;
				// Damage is sent as one string that joins the amount with the _zhua suffix, so the
				// default attack_hert gives "10_zhua".
				myPlayer.SendMessage("OnHert",attack_hert+"_zhua");
				Debug.Log("攻击！");
			}
            // Speed is set to zero instead of clearing the destination, and the else branch
            // restores moveSpeed once the player is out of range again.
            ravenNav.speed = 0;
            isNavEabled = false;
		} else {
            ravenNav.SetDestination(myPlayer.position);
			ravenNav.speed = moveSpeed;
            isNavEabled = true;
        }
	}//end EnemyMove

	private IEnumerator AttactHert(){
		
		Debug.Log("attackhert");
		yield return new WaitForSeconds(1);
		myPlayer.SendMessage("OnHert",attack_hert+"_zhua");
		
	}//end AttactHert 
	
	private void GetHert(){
		DS++;
		// DS is incremented first, so the emission rate drops by 2 for each lost raven: 18 after
		// the first, 16 after the second.
		Feathers.emissionRate = 20- DS*2;
		if(DS >= raven.Length){
			Destroy(transform.gameObject);
		}
}
	
}//end class
