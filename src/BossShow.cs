/*
 * Plays a boss cutscene that ends the mission. BeginShow activates the boss, hides the player
 * model, disables PlayerControl and turns off the mission's Camera child. Update then aims
 * nowcamera at lookpoint every frame until the boss body starts playing "attack1". GameOver waits
 * 0.8 s, turns the camera back on, runs mession.GameFinish and disables this component.
 */
using UnityEngine;
using System.Collections;

public class BossShow : MonoBehaviour {
	public GameObject BOSS;
	public Transform point;
	public Transform lookpoint;
	public Camera nowcamera;
	public float timer=10;


	public GameObject woman;
	private Transform player;
	private MessionControl mession;
	public bool doing=false;
	private Transform anima;
	private GameObject ca;
	// Use this for initialization
	void Start () {
		// Start needs a Player-tagged object with an "OBJ" child and a UIControl-tagged object
		// carrying MessionControl with a "Camera" child.
		player=GameObject.FindWithTag("Player").transform.FindChild("OBJ");

		mession=GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();

		anima=BOSS.GetComponent<EnemyControl>().EnemyBody;
		ca=mession.transform.FindChild("Camera").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(doing){
			nowcamera.transform.LookAt(lookpoint);
			if(anima.animation.IsPlaying("attack1")){
				StartCoroutine("GameOver");
				// Clearing doing right after starting the coroutine keeps GameOver from being
				// started again on later frames.
				doing=false;
			}
		}
	}

	public void  BeginShow(){
		BOSS.SetActive(true);
		player.gameObject.SetActive(false);
		player.parent.GetComponent<PlayerControl>().enabled=false;
		ca.SetActive(false);

		doing=true;
	}

	IEnumerator GameOver(){
		yield return new WaitForSeconds(0.8f);
		ca.SetActive(true);
		StartCoroutine(mession.GameFinish());
		enabled=false;
	}
}
