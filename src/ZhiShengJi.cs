/*
 * Plays a helicopter intro. Start puts the player at the helicopter and hides its OBJ child. Once
 * Loading.hadclose is true, Update starts the rotor audio and the camera cuts, then flies feiji
 * through the points waypoints. Reaching the last waypoint or clicking calls FeiJiDone. FeiJiDone
 * snaps the helicopter to the end, drops the player at playerpoint, restores the UI, starts
 * jianie's countdown, resets enemy targets and disables this component.
 */
using UnityEngine;
using System.Collections;

public class ZhiShengJi : MonoBehaviour
{

	public Transform feiji;
	public Transform playerpoint;
	public Transform player;
	public ParticleSystem Smoke;
	public MessionJianMie jianie;
	public Transform[] points;
	private GameObject obj;

	//飞行速度
	public float movespeed = 0.4f;
	public float rotatespeed = 0.02f;
	public Camera nowcamera;
	public GameObject woman;
	private MessionControl UI2D;

	void Start()
	{
		player = GameObject.FindWithTag("Player").transform;
		player.position = feiji.position;
		player.rotation = feiji.rotation;
		obj = player.FindChild("OBJ").gameObject;
		obj.SetActive(false);
		UI2D = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
	}

	private int i_ = 0;
	private bool isfinish = false;
	public Transform[] Cpoints;
	bool Ccan = true;
	void Update()
	{
		// A click after loading skips the rest of the flight.
		if (Input.GetMouseButtonDown(0) && Loading.hadclose)
		{
			FeiJiDone();
			return;
		}
		Smoke.transform.position = new Vector3(feiji.transform.position.x, 0, feiji.transform.position.z);
		// The mission panel is forced hidden every frame during the flight; FeiJiDone shows it
		// again.
		if (UI2D.MessionShow.activeInHierarchy)
		{
			UI2D.MessionShow.SetActive(false);
		}
		if (Loading.hadclose)
		{
			// Ccan makes the start-up work run on the first frame after loading only.
			if(Ccan)
			{
				StartCoroutine("DiansLook");
				feiji.audio.Play();
				Ccan = false;
				UI2D.gameObject.SetActive(false);
			}
			if (i_ < points.Length && !isfinish)
			{
				float b = Vector3.Distance(feiji.position, points[i_].position);
				// Within 0.2 units of a waypoint, it moves on to the next. The player's rotation
				// copies the helicopter's at each waypoint reached. rotatespeed is the degree step
				// per second given to RotateTowards.
				if (b > 0.2f)
				{
					feiji.position = Vector3.MoveTowards(feiji.position, points[i_].position, movespeed * Time.deltaTime);
					feiji.rotation = Quaternion.RotateTowards(feiji.rotation, points[i_].rotation, rotatespeed * Time.deltaTime);
				}
				else {
					i_++;
					player.rotation = feiji.rotation;
				}
			}
			else
			{
				FeiJiDone();
			}
		}
		nowcamera.transform.LookAt(feiji);
	}
	private void FeiJiDone()
	{
		// Needs points to be non-empty, since it reads the last waypoint.
		feiji.position = points[points.Length - 1].position;
		feiji.rotation = points[points.Length - 1].rotation;
		player.rotation = feiji.rotation;
		UI2D.gameObject.SetActive(true);
		isfinish = true;
		jianie.Daojishi();
		feiji.animation.Stop("zhishengji");
		playerpoint.position = feiji.position;
		for (int i = 0; i < jianie.Obj.Count; i++)
		{
			if (jianie.Obj[i].GetComponent<EnemyControl>())
			{
				// Each enemy's tagerpoint becomes the position it holds when the intro ends.
				jianie.Obj[i].GetComponent<EnemyControl>().tagerpoint = jianie.Obj[i].transform.position;
			}
		}
		nowcamera.gameObject.SetActive(false);
		obj.SetActive(true);
		player.position = playerpoint.position;
		feiji.audio.Stop();
		UI2D.MessionShow.SetActive(true);
		// Disabling stops Update, so FeiJiDone does not run again.
		this.enabled = false;
	}
	IEnumerator DiansLook()
	{
		// The camera cuts to Cpoints 0, 1 and 2 at 0 s, 3 s and 5 s, and Update keeps it aimed at
		// feiji.
		nowcamera.transform.position = Cpoints[0].position;
		yield return new WaitForSeconds(3f);
		nowcamera.transform.position = Cpoints[1].position;
		yield return new WaitForSeconds(2f);
		nowcamera.transform.position = Cpoints[2].position;
	}
}
