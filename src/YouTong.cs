/*
 * Runs a barrel thrown at the point where the Player stood when Start ran. It flies forward at 30
 * units a second, bends up then down, and tumbles about one random axis. It explodes within 8
 * units of that point, hurting the player only if the player is within 10. It also explodes once
 * BeHert drops Life to 0, and is destroyed after 10 s regardless.
 */
using UnityEngine;

public class YouTong : MonoBehaviour {
    
    public Transform player;
    public Transform tong;
    private int x_y_z;
    private Vector3 point3;
    public GameObject boom;
    public  int Life=100;
    public int attack_hert = 15;
    private float disx;
   
    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        x_y_z = Random.Range(0, 3);
        point3 = player.position;
        transform.LookAt(point3);
        disx = Vector3.Distance(point3, transform.position);
        Destroy(gameObject, 10f);
    }
    
    // Update is called once per frame
	void Update () {
        float k = Vector3.Distance(point3, transform.position);
        transform.Translate(Vector3.forward * Time.deltaTime * 30);
        // The vertical push is (k - 0.45 * disx) / 3. It is positive while more than 45% of the
        // starting distance remains, then negative. Example: with disx 100, the push is +18.3 at
        // the start and -8.3 at k = 20.
        transform.Translate(transform.up * Time.deltaTime * (k - disx * 0.45f) /3);
	    switch (x_y_z)
	    {                                   
            case 0:
	            tong.Rotate(Vector3.up * Time.deltaTime * 120);
	            break;
            case 1:
	            tong.Rotate(Vector3.forward * Time.deltaTime * 120);
	            break;
            case 2:
	            tong.Rotate(Vector3.right * Time.deltaTime * 120);
	            break;
	    }
	    if (k < 8)
	    {                
            
            float playerDis = Vector3.Distance(player.position, transform.position);
            if (playerDis < 10)
            {
                // Sends damage as "15_null", the damage_suffix text that OnHert handlers split on
                // '_'.
                player.SendMessage("OnHert", attack_hert + "_" + "null");
            }
	        GameObject e= Instantiate(boom, transform.position, Quaternion.identity) as GameObject;
	        Destroy(e, 3f);
	        Destroy(gameObject);
	    }
        if (Life <= 0)
        {
            GameObject e = Instantiate(boom, transform.position, Quaternion.identity) as GameObject;
            Destroy(e, 3f);
            Destroy(gameObject);
        }
	}

    void BeHert(int num)
    {

       
        // Each hit adds its damage to the score and mirrors it into MessionControl.get_score
        // before Life drops.
        Score.OldScore += num;
        MessionControl.get_score = Score.OldScore;
        Life -= num;

    }
}
