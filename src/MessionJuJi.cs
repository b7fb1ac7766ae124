/*
 * Runs a timed shooting mission from a fixed player pose. Start spawns needKill monsters across
 * the spawn points in turn. Update plays the opening dialogue once and replaces destroyed monsters
 * while fewer than needKill * 2 have been spawned. It ends the mission from MessionControl's
 * shared counters: GameFinish once kill_num reaches needKill, and GameOver when time runs out or
 * needfire shots pass with too few kills.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using com.p31.REST;

public class MessionJuJi : MonoBehaviour
{
    public GameObject[] Enemy;
    public GameObject BOSS;
    public Transform player;
    public Transform playerpoint;
    public Transform[] points;
    public bool iskillboss = false;
    public MessionControl mession;
    private int life_;
    private float mspeed_;
    private int hert_;
    /// <summary>
    /// Wraps to 0 before use, so with three points the spawns go to 0, 1, 2, 0, 1.
    /// </summary>
    private int pointer = 0;
    private int nowEnemy = 0;
    private List<GameObject> Obj = new List<GameObject>();
    public int needfire = 10;                                           //需要开火的次数
    public int needKill = 5;                                            //需要击杀的怪物数目
    public int missionType = 4;

    private bool firstDo = true;

    //初始化
    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
        player.position = playerpoint.position;
        player.rotation = playerpoint.rotation;
        CreatEnemy(needKill);

    }

    //添加objects
    void GetObj(GameObject obj_)
    {
        Obj.Add(obj_);
    }
    //创建怪物
    void CreatEnemy(int num)
    {
        for (int i = 0; i < num; i++)
        {
            if (pointer >= points.Length)
            {
                pointer = 0;
            }
            // Every spawn message is the fixed "true_free"; nowEnemy counts all spawns for the
            // replacement limit.
            points[pointer].SendMessage("CreatEnemys", "true_free");//创建怪物
            nowEnemy++;
            pointer++;
        }
    }
    void Update()
    {
        if (MessionControl.hadstart && firstDo)
        {
            switch (MessionControl.StartType)
            {
                case 23:
                    StartCoroutine(mession.ShowTalk("S23_1H=S23_1M"));
                    break;
                case 33:
                    StartCoroutine(mession.ShowTalk("S33_1H=S33_1M"));
                    break;
                case 43:
                    StartCoroutine(mession.ShowTalk("S43_1H=S43_1W"));
                    break;
                case 55:
                    StartCoroutine(mession.ShowTalk("S55_1H=S55_1W"));
                    break;
            }
            firstDo = false;
        }
        if (Obj.Count > 0)
        {
            for (int i = 0; i < Obj.Count; i++)
            {
                if (Obj[i] == null)
                {
                    Obj.RemoveAt(i);
                    // Example: needKill 5 allows at most 10 spawns in total, the first 5 of them
                    // from Start.
                    if (nowEnemy < needKill * 2)
                    {
                        CreatEnemy(1);
                    }
                }
            }
        }
        if (MessionControl.hadstart)
        {
            // Failure: time at or below 0, or fire_cunt reaching needfire while kill_num is still
            // below needKill.
            if (MessionControl.use_time <= 0)
            {
                StartCoroutine(mession.GameOver());
                this.enabled = false;
            }
            else if (MessionControl.fire_cunt >= needfire && MessionControl.kill_num < needKill)
            {
                StartCoroutine(mession.GameOver());
                this.enabled = false;
            } 
            // Checked apart from the failure cases, so reaching needKill finishes the mission even
            // after the shot limit has been reached.
            if (MessionControl.kill_num >= needKill)
            {
                StartCoroutine(mession.GameFinish());
                this.enabled = false;
            }
        }
    }
}
