/*
 * Waits one second after start, then loads the scene named "Main".
 */
using UnityEngine;
using System.Collections;

public class Start_jump : MonoBehaviour {

	
	void Start () {
	StartCoroutine ("TiaoZhuan");
	}
		
		//跳转函数
	 IEnumerator TiaoZhuan() {
	yield return new WaitForSeconds(1);
	Application.LoadLevel("Main");
	}
	
}
