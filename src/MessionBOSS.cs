/*
 * Runs a boss mission: Start places the player, and once MessionControl.hadstart is set, Update
 * shows the opening talk once and spawns the boss once. The boss's life comes from ZombiesMES
 * indexed by SelectMap.nowClassLv. Boss life at zero or below finishes the game and disables this
 * script. Meanwhile a random point in points receives "CreatEnemys" about every Creat_speed plus 0
 * or 1 seconds while fewer than six enemies are tracked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessionBOSS : MonoBehaviour {
	public GameObject BOSS;
	public Transform bosspoint;
	public GameObject[] Enmy;
    public Transform[] points;
    public float Creat_speed = 1f;
    private float nextdo;
    public MessionControl mession;
    public Transform player;
    public Transform playerpoint;
    private int life_;
    private float mspeed_;
    private int hert_;
    private bool hadboss;
    private EnemyControl DBOSS;
    /// <summary>
    /// Grows only through GetObj and shrinks when an entry becomes null.
    /// </summary>
    private List<GameObject> nowEnemy = new List<GameObject>();
    private bool firstDo=true;
	void Start () {
        player = GameObject.FindWithTag("Player").transform;
        mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
        player.position = playerpoint.position;
        player.rotation = playerpoint.rotation;
	}
	
	void Update () {
        if (MessionControl.hadstart&&firstDo)
        {
            StartCoroutine(mession.ShowTalk("S18_1N=S18_1H=S18_2H=S18_2N=S18_3H"));
            firstDo = false;
        }
        if (!hadboss)
        {
            if (MessionControl.hadstart)
            {           
                    GameObject BOSSbj = Instantiate(BOSS,
                         bosspoint.position, Quaternion.identity) as GameObject;
                    DBOSS = BOSSbj.GetComponent<EnemyControl>();
                    DBOSS.Life = ZombiesMES.Zoms[SelectMap.nowClassLv].hp;
                    DBOSS.player = player;
                    DBOSS.enabled = true;
                    hadboss = true;
            }
        }
        if (DBOSS != null)
        {
            if (DBOSS.Life <= 0)
            {
                StartCoroutine(mession.GameFinish());
                this.enabled = false;
            }
        }
        if (Time.time > nextdo && MessionControl.hadstart && nowEnemy.Count < 6)
        {
            // Random.Range(0, 2) with ints yields 0 or 1, so with Creat_speed 1 the delay is 1 or
            // 2 s.
            nextdo = Time.time + Random.Range(0, 2) + Creat_speed;
            points[Random.Range(0, points.Length)].SendMessage("CreatEnemys", "true_null");
        }
        for (int i = 0; i < nowEnemy.Count; i++)
        {
            if (nowEnemy[i] == null)
            {
                nowEnemy.RemoveAt(i);
            }
        }
	}
    private void GetObj(GameObject obj_)
    {
        nowEnemy.Add(obj_);
    }
}
