using UnityEngine;

public class Zombie_LOD : MonoBehaviour {
	float MyTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Range(0,4) gives 0 to 3, so attack1 plays half the time. A new pick comes when the clip
		// ends or after 5 s.
		if (!animation.isPlaying||MyTime>5) {
			if(Random.Range(0,4)>1){
			animation.Play("attack1");
				MyTime=0;}
			else
			{
				animation.Play("idle");
				MyTime=0;
			}
		}
		MyTime+=Time.deltaTime;
	}
}
