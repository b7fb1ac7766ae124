/*
 * Drives a weapon's shot and reload effects and sound. Start plays audios[2], speeds the Reload
 * and Single_Shot clips to 1.5x and copies fire_rate into the player's shootrate. Shoot fires the
 * muzzle particles, ejects a casing, lights FireLight for 0.3 s (counted down in Update) and plays
 * audios[0]. HuanDanJia runs the timed reload.
 */
using UnityEngine;
using System.Collections;

public class WeaponVoice : MonoBehaviour {

	//定义变量
	public GameObject FireLight;
	public AudioClip[] audios;

	public PlayerControl player;
	public Transform firehuo;
	
	public Rigidbody danke;
	public Transform ke_point;

	public float timeover = 1.5f;

	public float fire_rate = 0.15f;
	
	/// <summary>
	/// Seconds left before Update hides FireLight.
	/// </summary>
	private float LightChache = 0;

	//流程函数
	void Start()
	{
		audio.clip = audios[2];
		audio.Play();
		transform.animation["Reload"].speed = 1.5f;
		transform.animation["Single_Shot"].speed = 1.5f;

		player.shootrate = fire_rate;
	}

	void Update()
	{
		if(LightChache>0)
		{
			LightChache -= Time.deltaTime;
		}
		else
		{
			if(FireLight!=null && FireLight.gameObject.activeSelf)
				FireLight.gameObject.SetActive(false);
		}
	}
	
	void Shoot()
	{
		//播放枪口火焰
		if(firehuo != null)
		{
			firehuo.particleSystem.Play();
		}


		if(danke != null && ke_point != null)
		{

			Rigidbody Instantiatedke = (Rigidbody)Instantiate(danke,ke_point.position,ke_point.rotation);
			// The integer overload of Random.Range returns 3 or 4, which sets the casing speed
			// along ke_point's forward axis.
			Instantiatedke.velocity = ( ke_point.TransformDirection (Vector3.forward * Random.Range(3,5)) );
		}


		if(FireLight != null)
		{
			FireLight.gameObject.SetActive(true);
			LightChache = .3f; 
		}

		audio.clip = audios[0];
		audio.Play();
	}

	void HuanDanJia()
	{
		StartCoroutine(Realod(0));
	}

	IEnumerator Realod(int num)
	{
		if(num == 0)
		{

			// Timeline: the animation starts at 0.6 s, audios[1] plays at 1.0 s, audios[2] at 1.8
			// s, and RealodOver fires at 1.8 s plus timeover (3.3 s by default).
			yield return new WaitForSeconds(.6f);
			transform.animation.Play("Reload");

			yield return new WaitForSeconds(.4f);
			audio.clip = audios[1];
			audio.Play();

			yield return new WaitForSeconds(.8f);
			audio.clip = audios[2];
			audio.Play();

			yield return new WaitForSeconds(timeover);
			player.RealodOver();
		}
	}

	public GameObject[] models;
	void On_Off_model(bool isOn)
	{
		if(isOn)
		{
			for(int i=0;i<models.Length;i++)
			{
				models[i].SetActive(true);
			}
		}
		else
		{
			for(int i=0;i<models.Length;i++)
			{
				models[i].SetActive(false);
			}
		}
	}
}
