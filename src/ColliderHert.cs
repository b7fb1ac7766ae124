/*
 * Turns hits on one body-part collider of an enemy into damage. BeHert doubles the damage for head
 * hits, and for any part while Skills.ifBaoTou is set. It spawns a number effect, reports the
 * amount to the owner (tagert) through the message named in funcName, and retags the collider
 * DeadMan once its life is used up, which stops CameraControl's auto-aim from choosing it. Every
 * hit also sets CameraControl.DidHit.
 */
using UnityEngine;

public class ColliderHert : MonoBehaviour {
	public GameObject hertshow;
	public GameObject[] closeshow;
	public GameObject tagert;
	public string funcName;
	public ParticleSystem[] part;
	public Bodypoint body_point;
	public bool Zembin = true;
	public int life = 1;
	// Use this for initialization
	public void Start () {
		if(Zembin){
		// Head and body parts take their life from the owner's EnemyControl; other parts keep the
		// inspector value.
		if (body_point == Bodypoint.head || body_point == Bodypoint.body){
			life = tagert.GetComponent<EnemyControl>().Life;
			}
		}
	}
	
	private void Frezee(float FrezeeTime){
		tagert.SendMessage("Frezee2", FrezeeTime);
	}
	
	public void BeHert(int num){
		CameraControl.DidHit = true;
		int hert_num = 0;
		string repath = string.Empty;
		if(body_point == Bodypoint.head){
			// For example, num 15 on the head removes 30 and reports "30_head" to the owner.
			hert_num = num * 2;
			repath = "_head";
			life -= hert_num;
		}else if(body_point == Bodypoint.body){
			if(Skills.ifBaoTou)
			{
				hert_num = num * 2;
				repath = "_head";
			}else{
				hert_num = num;
				repath = "_body";
			}
			life -= hert_num;
		}else if(body_point == Bodypoint.foot){
			if(Skills.ifBaoTou)
			{
				hert_num = num * 2;
				repath = "_head";
			}else{	
				hert_num = num;
				repath = "_foot";
			}
			life -= hert_num;
		}else if(body_point == Bodypoint.hand){
			if(Skills.ifBaoTou)
			{
				hert_num = num * 2;
				repath = "_head";
			}else{		
				hert_num = num;
				repath = "_hand";
            }
            life -= hert_num;
		}
        GameObject effect = (GameObject)Instantiate(hertshow, transform.position, Quaternion.identity);
		effect.SendMessage ("HertMess", hert_num+"_null");
		tagert.SendMessage (funcName, hert_num+repath);
        // At zero or below, the particles play only when Zembin is set; the part is then retagged
        // and the closeshow objects are hidden.
        if (life <= 0)
		{
            if(Zembin){
			for(int i=0;i<part.Length;i++){
				if (part[i] != null){
				part[i].Play();
						}
			}				
            }
            gameObject.tag = "DeadMan";
			CloseShow();
		}
	}

    void CloseShow() {
        for (int i = 0; i < closeshow.Length; i++) {
            if (closeshow[i] != null) {
                closeshow[i].SetActive(false);
            }
        }
    }
}
