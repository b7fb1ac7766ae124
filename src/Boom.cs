/*
 * Deals a one-off area hit. Start takes the damage from skill entry 2, and each active Enemy that
 * enters the trigger within the first half second receives BeHert with that value.
 */
using UnityEngine;
using System.Collections;

public class Boom : MonoBehaviour {

    public SphereCollider collider_;
    public int Damage=60;

	// Use this for initialization
	void Start ()
    {
        Damage = SkillList.SkillsDic[2].dps;
        StartCoroutine(Bomb());
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    IEnumerator Bomb()
    {
        yield return new WaitForSeconds(0.5f);
        // Turning the collider off closes the damage window, so enemies arriving later are not
        // hit.
        collider_.enabled=false;
    }

    void OnTriggerEnter(Collider hit)
    {
        if ((hit.tag == "Enemy")&&(hit.gameObject.activeInHierarchy))
        {
            hit.SendMessage("BeHert", Damage);
        }
        
    }
}
