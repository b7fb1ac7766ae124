/*
 * Floating hit text that faces the camera, rises at 3 units per second and fades out over 60
 * frames before destroying itself.
 */
using UnityEngine;

public class HertShow : MonoBehaviour {

	public TextMesh hertobj;	
	
	int cunt = 60;
	
	void Start()
	{
		// Integer Random.Range excludes its maximum, so x is -2..1 and y is always 0.
		hertobj.transform.localPosition = new Vector3(Random.Range(-2,2),Random.Range(0,1),0);
		transform.LookAt(Camera.main.transform);
	}
	void HertMess(string Mes)
	{
		string[] k = Mes.Split('_');
		hertobj.text = k[0] + "00";
	}
	
	void Update()
	{
		cunt --;
		float kc = cunt/60f;
		if(kc > 1)
			kc = 1;
		if(cunt <= 0){
			Destroy(gameObject);
		}
		else{
			hertobj.color = new Color(hertobj.color.r,hertobj.color.g,hertobj.color.b,kc);
			transform.Translate(Vector3.up * Time.deltaTime * 3);
		}
	}
}
