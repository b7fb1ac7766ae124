/*
 * Drives one enemy soldier. It walks to a random point, turns to the player, waits a random delay
 * and fires a burst, then either moves again or pauses and fires another burst. FixedUpdate is the
 * state machine and switches on ismove. The BeginFire coroutine arms each burst by setting
 * fireCunt and, after its wait, isFire. GetHert lowers Life from string damage messages. The next
 * FixedUpdate sees Life <= 0, shuts the enemy down and hands off to BeDie, which destroys it two
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class EnemyShoot : MonoBehaviour {

	public int Life = 100;
	public Transform player;
	public Transform EnemyBody;
	public float fireRate=0.2F;
	/// <summary>
	/// Earliest time the next shot may fire. Each shot sets it to Time.time + fireRate, so with 0.2
	/// shots come at least 0.2 s apart.
	/// </summary>
	private float nextdo;
	public Transform firepoint;
	public int attackHert=10;
	public bool addScore=true;
	public float moveSpeed=10;
	public float firemovwspeed=4;
	private LineRenderer line;
	private Vector3 endpoint;
	private Vector3 nowpoint,nowpoint2;
	private bool isFire;
    public int fireCunt = 6;

	public Transform[] movePoints;
	public Collider[] allcolliders;

    public Transform xuetiao;
    /// <summary>
    /// oldlife and oldLength record the starting Life and the health bar's x scale in Start, but
    /// only when xuetiao is set. Bar width and bar colour are later measured against them.
    /// </summary>
    private int oldlife;
    private float oldLength;
    public GameObject groudblood;
    public AudioClip[] audios;
    public AudioClip[] attack_audios;

    //命中率
    public int 命中率 = 10;
    /// <summary>
    /// Mean pause before each burst; BeginFire picks a wait within 1.5 s either side of it.
    /// </summary>
    public float 射击间隔 = 6f;

    private bool isDie;

	private Vector3 tagerpoint;
	private bool ismove;

	void Start () {
		line=firepoint.GetComponent<LineRenderer>();

		StartCoroutine(BeginFire());

		player=GameObject.FindWithTag("Player").transform;

		my=transform;
		// The integer Random.Range excludes its upper bound, so any index can be picked; an empty
		// movePoints array throws here.
		tagerpoint=movePoints[Random.Range(0,movePoints.Length)].position;
		ismove=true;

		EnemyBody.animation["attack1"].speed=4;
		EnemyBody.animation["run"].speed=1.2f;

        if (xuetiao != null)
        {
            oldlife = Life;
            oldLength = xuetiao.localScale.x;
        }

	}
	
	void FixedUpdate () {
        if (isDie) return;

		if(ismove){
			// MoveTowards never overshoots, so the position lands exactly on tagerpoint and the
			// equality check below can succeed. Inside FixedUpdate, Time.deltaTime returns the
			// fixed step.
			my.position=Vector3.MoveTowards(my.position,tagerpoint,moveSpeed*Time.deltaTime);
			my.LookAt(tagerpoint);
			EnemyBody.animation.Play("run");
			if(my.position==tagerpoint){
				ismove=false;
                my.LookAt(player);

				//随机 开始动作
				EnemyBody.animation.Play("idle1");
                //开始射击
                StartCoroutine(BeginFire());
			}
		}else{
            firepoint.LookAt(new Vector3(player.position.x, player.position.y + 6, player.position.z));
            // A shot needs both the cooldown and isFire, and only BeginFire sets isFire after its
            // random wait.
            if (Time.time > nextdo && isFire)
            {
				nextdo=Time.time+fireRate;


				//播放动画  射击
				EnemyBody.animation.Play("attack1");


                //下个点
                Vector3 tarpoit = player.position;
                // Picks a random aim point in a box around the player: x and z within ±3, y from 1
                // to 8 above. It only steers the particle effect.
                endpoint = new Vector3(Random.Range(tarpoit.x - 3, tarpoit.x + 3), Random.Range(tarpoit.y + 1, tarpoit.y + 8), Random.Range(tarpoit.z - 3, tarpoit.z + 3));

                shootpart.transform.parent.transform.LookAt(endpoint);
                // Whether the player is hurt is a separate roll. Random.Range(0,100) gives 0 to
                // 99, so 命中率 10 hits about one shot in ten and sends "10_null" when attackHert is
                // 10.
                shootpart.Play();

                //命中
                if(Random.Range(0,100)<命中率)
                    player.SendMessage("OnHert",attackHert+"_null");
                //播放声音
                audio.clip = attack_audios[0];
                audio.Play();

                // The burst ends after fireCunt shots, and BeginFire drew 4 to 7 of them.
                fireCunt--;
                if (fireCunt <= 0)
                {
                    // Six bursts in ten end with a move, which returns to the ismove branch and
                    // restarts BeginFire on arrival. Otherwise a pose animation plays and the next
                    // burst is armed in place.
                    isFire = false;

                    //随机移动下一点
                    //随机换位置移动
                    if (Random.Range(0, 100) < 60 && movePoints.Length > 0)
                    {
                        int index = Random.Range(0, movePoints.Length);
                        // The integer Random.Range(-2,2) gives -2 to 1, so the new target is
                        // shifted by that much on x and z.
                        tagerpoint = new Vector3(movePoints[index].position.x + Random.Range(-2, 2), movePoints[index].position.y, movePoints[index].position.z + Random.Range(-2, 2));
                        ismove = true;
                    }
                    else
                    {
                        //随机 开始动作
                        if (Random.Range(0, 10) < 5)
                            EnemyBody.animation.Play("huandanjia1");
                        else
                            EnemyBody.animation.Play("crouch1");
                        StartCoroutine(BeginFire());
                    }
                }
            }
		}

        // Death runs once: isDie and disabling this component stop later FixedUpdate work. BeDie
        // still runs, because a coroutine keeps going on a disabled MonoBehaviour.
        if (Life <= 0){
            if (xuetiao != null) xuetiao.gameObject.SetActive(false);
            StopCoroutine("BeginFire");
			line.enabled=false;
			if(addScore)	MessionControl.kill_num++;

			for(int i=0;i<allcolliders.Length;i++){
				allcolliders[i].enabled=false;
			}
			this.enabled=false;
            isDie = true;
			my.Find("plane").gameObject.SetActive(false);

			StartCoroutine(BeDie());
		}
        else if (xuetiao != null)
        {
            xuetiao.LookAt(player);
            // Bar width follows remaining life. With oldLength 2 and oldlife 100, Life 35 gives
            // 0.7. The 1f keeps the division in floating point.
            xuetiao.localScale = new Vector3(oldLength * Life / (oldlife * 1f), xuetiao.localScale.y, 1);
        }
	}
	

	private void GetHert(string str){
        if (isDie) return;

		// Expects "amount_part". For example, "30_head" gives num 30 and part "head". A missing
		// underscore makes st[1] throw, and a non-numeric amount makes Convert throw.
		string[] st=str.Split('_');
		int num=System.Convert.ToInt32(st[0]);
		if(addScore){
			// With addScore on, head hits score double the damage and play attack_audios[2], while
			// body and foot hits score the damage. Other parts score nothing but still cost Life.
			switch(st[1]){
			case "head":
                    audio.clip = attack_audios[2];
                    audio.Play();
				Score.OldScore+=num*2;
				break;
			case "body":
				Score.OldScore+=num;
				break;
			case "foot":
				Score.OldScore+=num;
				break;
			default:
				break;
			}
			MessionControl.get_score=Score.OldScore;
		}
		Life-=num;

        // With oldlife 100, Life 50 turns the bar yellow and Life 30 turns it red. Exactly 40 or
        // 70 leaves the colour unchanged.
        if (oldlife * 0.4F < Life && Life < oldlife * 0.7f)
        {
            if (xuetiao != null) xuetiao.renderer.material.color = Color.yellow;
        }
        else if (Life < oldlife * 0.4F)
        {
            if (xuetiao != null) xuetiao.renderer.material.color = Color.red;
        }
	}

    /// <summary>
    /// Spawns the ground effect, plays one of two death animations at random and the death sound,
    /// then waits 2 seconds before destroying the object.
    /// </summary>
    IEnumerator BeDie()
    {
        StopCoroutine("BeginFire");

        Instantiate(groudblood,my.position,Quaternion.identity);

        if (Random.Range(0, 10) < 5)
            EnemyBody.animation.Play("die1");
        else
            EnemyBody.animation.Play("die2");

        audio.clip = attack_audios[1];
        audio.Play();

        yield return new WaitForSeconds(2);
        Destroy(my.gameObject);
    }

    IEnumerator BeginFire()
    {
        // Each call arms a new burst of 4 to 7 shots, because the integer upper bound is excluded.
        fireCunt = Random.Range(4, 8);

        //随机射击间隔
        float timer = Random.Range(射击间隔 - 1.5f, 射击间隔 + 1.5f);
        // With 射击间隔 6 the wait is between 4.5 and 7.5 seconds, and isFire stays false until it
        // ends.
        yield return new WaitForSeconds(timer);
        isFire = true;
    }


    /// <summary>
    /// Cached own transform, set in Start before the first FixedUpdate uses it.
    /// </summary>
    private Transform my;

    public ParticleSystem shootpart;
}
