/*
 * After a random delay of 0.2 to 1 second, plays one clip chosen at random from audios, once per
 * start.
 */
using UnityEngine;
using System.Collections;

public class BulletVoice : MonoBehaviour {

	public AudioClip[] audios;

	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(Random.Range(0.2f,1));
		audio.clip=audios[Random.Range(0,audios.Length)];
		audio.Play();
	}
}
