/*
 * Runs a boss mission in which the player is carried along two paths as the boss gets close. Start
 * refills MessionJianMie.zembineNames with the ZembinList entries whose standPoint is 1, keyed 0,
 * 1, 2 in list order. The first matching entry sets the spawned boss's life, damage and speed.
 * Each time the boss comes within 20 units, the player is moved along points1 and then points2, at
 * most two moves in all. A talk keyed by MessionControl.StartType plays with each move. Enemy
 * spawning and the game finish work as in MessionBOSS.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessionBOSSMove : MonoBehaviour {
    public Transform[] points1;
    public Transform[] points2;
    private float nextdo;
    public GameObject BOSS;
    public Transform bosspoint;
    public Transform[] CreatPoints;
    public float Creat_speed = 1f;
    public Transform player;
    public MessionControl mession;
    private bool hadboss;
    private EnemyControl DBOSS;
    private List<GameObject> nowEnemy = new List<GameObject>();
    /// <summary>
    /// Counts path moves started; 0 picks points1, 1 picks points2, and at 2 no further move
    /// starts.
    /// </summary>
    private int moveCunt = 0;
    private bool firstDo=true;
    /// <summary>
    /// Cleared when a path move starts and set again by MoveAction once the path is done, so a new
    /// move can't begin mid-path.
    /// </summary>
    private bool canmove=true;
    private Transform[] controlPath;
    /// <summary>
    /// Starting at 1, above the 0.99 limit, means MoveAction moves nothing until the first path is
    /// chosen.
    /// </summary>
    private float pathPosition = 1;
    public float moveSpeed = 0.1f;
    private float lookAheadAmount = 0.01f;
    void OnDrawGizmos()
    {
        if (points1.Length > 1)
        {
            iTween.DrawPath(points1, Color.green);
        }
        if (points2.Length > 1)
        {
            iTween.DrawPath(points2, Color.blue);
        }
    }
	void Start () {
        int num = 0;
        MessionJianMie.zembineNames.Clear();
        for (int i = 0; i < ZembinList.Zoms.Count; i++)
        {
            if (ZembinList.Zoms[i].standPoint==1)
            {
                // Keys are consecutive from 0, so clearing first keeps the Add calls from hitting
                // keys left by an earlier run.
                MessionJianMie.zembineNames.Add(num, ZembinList.Zoms[i]);
                Debug.Log("ID：" + ZombiesMES.Zoms[ZembinList.Zoms[i].zombiesId].modeId + " 血量：" + ZombiesMES.Zoms[ZembinList.Zoms[i].zombiesId].hp);
                num++;
            }
        }
        player = GameObject.FindWithTag("Player").transform;
        mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
        // The player starts on the first waypoint of the first path.
        player.position = points1[0].position;
        player.rotation = points1[0].rotation;
	}
	
	void Update () {
        if (MessionControl.hadstart&&firstDo)
        {
            firstDo = false;
        }
        if (!hadboss)
        {
            if (MessionControl.hadstart)
            {           
                    GameObject BOSSbj = Instantiate(BOSS,
                         bosspoint.position, Quaternion.identity) as GameObject;
                    DBOSS = BOSSbj.GetComponent<EnemyControl>();
                    foreach (int key in MessionJianMie.zembineNames.Keys)
                    {
                        // The boss is matched by comparing the entry's modeId as text with the
                        // BOSS prefab's name; without a match it keeps its prefab stats.
                        if (ZombiesMES.Zoms[MessionJianMie.zembineNames[key].zombiesId].modeId.ToString() == BOSS.name)
                        {
                            DBOSS.Life = ZombiesMES.Zoms[MessionJianMie.zembineNames[key].zombiesId].hp;
                            DBOSS.attack_hert = ZombiesMES.Zoms[MessionJianMie.zembineNames[key].zombiesId].dps;
                            // Example: a listed speed of 5 gives the boss a move_speed of 4.
                            DBOSS.move_speed = ZombiesMES.Zoms[MessionJianMie.zembineNames[key].zombiesId].speed * 0.8f;
                            break;
                        }
                    }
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
            else
            {
                float dis = Vector3.Distance(DBOSS.transform.position, player.position);
                // A move starts only if the boss is under 20 units away, no path is running, and
                // fewer than two moves have been made.
                if (dis<20&&canmove&&moveCunt<2)
                {
                    if (moveCunt==0)
                    {
                        controlPath = points1;
                        switch (MessionControl.StartType)
                        {
                            case 10: StartCoroutine(mession.ShowTalk("S10_1W=S10_1H"));
                                break;
                            case 20: StartCoroutine(mession.ShowTalk("S20_1H=S20_1W"));
                                break;
                            case 30: StartCoroutine(mession.ShowTalk("S30_1W=S30_1H"));
                                break;
                            case 40: StartCoroutine(mession.ShowTalk("S40_1H=S40_1W"));
                                break;
                            case 50: StartCoroutine(mession.ShowTalk("S50_1W=S50_1M"));
                                break;
                            case 60: StartCoroutine(mession.ShowTalk("S60_1W=S60_1M"));
                                break;
                        }
                    }
                    else
                    {
                        controlPath = points2;
                        switch (MessionControl.StartType)
                        {
                            case 10: StartCoroutine(mession.ShowTalk("S10_2H=S10_2W=S10_3H"));
                                break;
                            case 20: StartCoroutine(mession.ShowTalk("S20_2H=S20_1M=S20_3H=S20_1W"));
                                break;
                            case 30: StartCoroutine(mession.ShowTalk("S30_1M=S30_2H=S30_2M=S30_3H"));
                                break;
                            case 40: StartCoroutine(mession.ShowTalk("S40_2H=S40_1M"));
                                break;
                            case 50: StartCoroutine(mession.ShowTalk("S50_1H=S50_2W"));
                                break;
                            case 60: StartCoroutine(mession.ShowTalk("S60_1H=S40_2M"));
                                break;
                        }
                    }
                    moveCunt++;
                    // Resetting to 0 restarts MoveAction on the newly chosen path.
                    pathPosition = 0;
                    canmove = false;
                }
                
            }
            MoveAction();
        }
        if (Time.time > nextdo && MessionControl.hadstart && nowEnemy.Count < 6)
        {
            nextdo = Time.time + Random.Range(0, 2) + Creat_speed;
            CreatPoints[Random.Range(0, CreatPoints.Length)].SendMessage("CreatEnemys", "true_null");
        }
        for (int i = 0; i < nowEnemy.Count; i++)
        {
            if (nowEnemy[i] == null)
            {
                nowEnemy.RemoveAt(i);
            }
        }
	}
    /// <summary>
    /// Advances pathPosition by deltaTime × moveSpeed and places the player on controlPath. Only
    /// once it passes 0.99 does canmove return to true. Unlike the path walk in MessionAnSha, this
    /// one doesn't turn the player to face the path.
    /// </summary>
    void MoveAction()
    {
        if (pathPosition  <= 0.99f)
        {
            pathPosition += Time.deltaTime * moveSpeed;

            float goalPos = pathPosition % 1.0f;
            player.position = iTween.PointOnPath(controlPath, goalPos);
        }
        else
        {
            if(!canmove)
            canmove = true;
            return;
        }
    }
    /// <summary>
    /// Public, so other objects can register spawned enemies directly.
    /// </summary>
    public void GetObj(GameObject obj)
    {
        nowEnemy.Add(obj);
    }
}
