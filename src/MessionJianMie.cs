/*
 * Runs a stop-and-move kill mission. At each stop a batch of monsters is spawned through
 * spawn-point transforms, and destroyed monsters are replaced until the stop's spawn quota is
 * reached. Once no tracked monster remains, the player is moved along a path to the next stop.
 * CreatEnemy builds the shared static entry table from ZembinList on the first spawn at each stop
 * and derives the quota from it, while now_monster counts spawns and Obj tracks live monsters.
 * Update is a small state machine keyed on MessionControl.gonextpoint and atuchyidongpoint, with
 * JMcunt choosing the spawn set, path and dialogue, and the mission finishes once JMcunt passes
 * yidongcunt.
 */
using System;
using System.IO;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.p31.REST;

/*-----------------------------------
功能：检灭任务使用此脚本
*/

public class MessionJianMie : MonoBehaviour
{

    public GameObject[] Enmy;                                           //删除并没有用的对象数组
    /// <summary>
    /// Spawn sets: CreatEnemy uses points for stop index 0 and pointsN for stop index N-1, up to
    /// points14 for index 13, cycling through each set's transforms in turn.
    /// </summary>
    public Transform[] points;                                          //定义出生点集合	
    public Transform[] points2;                                          //定义出生点集合	
    public Transform[] points3;                                          //定义出生点集合	
    public Transform[] points4;                                          //定义出生点集合	
    public Transform[] points5;                                          //定义出生点集合	
    public Transform[] points6;                                          //定义出生点集合	
    public Transform[] points7;                                         //定义出生点集合	
    public Transform[] points8;                                         //定义出生点集合	
    public Transform[] points9;                                          //定义出生点集合	
    public Transform[] points10;                                          //定义出生点集合	
    public Transform[] points11;                                          //定义出生点集合	
    public Transform[] points12;                                          //定义出生点集合	
    public Transform[] points13;                                          //定义出生点集合	
    public Transform[] points14;                                          //定义出生点集合		
    public Transform[] points15;
    public Transform Player;                                           //玩家对象	
    private PlayerControl plc;
    /// <summary>
    /// Update finishes the mission once JMcunt exceeds this value, so yidongcunt + 2 stops are
    /// fought; Start also multiplies it into needkill.
    /// </summary>
    public int yidongcunt;                                              //停留移动次数
    public MessionControl mession;
    /// <summary>
    /// Overwritten at each stop with the wave value of the stop's first entry; the stop's spawn
    /// quota is NeedKillEnemyNum * MonsterCunt.
    /// </summary>
    public int MonsterCunt = 4;                                         //每一波怪物的个数
    /// <summary>
    /// Monsters tracked at the current stop; Update drops entries whose object has been destroyed
    /// (they compare equal to null), and a stop counts as cleared only when this list is empty.
    /// </summary>
    public List<GameObject> Obj = new List<GameObject>();               //刷出来的所有怪物
    /// <summary>
    /// Batch size spawned when a stop begins and again when the timer reports timeOver.
    /// </summary>
    public int EnemyNum = 20;                                           //需要出现的怪物个数
    /// <summary>
    /// Rebuilt per stop as the sum of count over the stop's entries; the initial 20 only reaches
    /// the needkill product in Start.
    /// </summary>
    private int NeedKillEnemyNum = 20;                                  //需要击杀的怪物
    /// <summary>
    /// Zero-based index of the current stop; it picks the spawn set, the path and the dialogue key,
    /// and grows by 1 after each move.
    /// </summary>
    public int JMcunt = 0;                                              //波次
    /// <summary>
    /// Spawns issued at the current stop, incremented once per SendMessage in CreatEnemy and reset
    /// to 0 when the move to the next stop is offered.
    /// </summary>
    private int now_monster = 0;                                        //当前刷出的怪物数量
    public int missionType = 1;                                         //任务的类型
    public float moveSpeed = 1f;                                        //移动速度
    public float rangeDis = 5f;
    private bool firstDo = true;
    private float lookAheadAmount = 0.01f;
    private float nextdo = 0;
    private bool cando = false;
    private int life_;                                                  //当前波次贱怪物生命值
    private float mspeed_;                                              //当前波次怪物的移动速度
    private int hert_;                                                  //当前波次怪物的伤害力
    /// <summary>
    /// Set in Start and raised by NeedKillEnemyNum on each time-over refill.
    /// </summary>
    private int needkill = 0;                                           //已经刷怪的数量

    /// <summary>
    /// Static, so it is shared by all instances and keeps its contents across scene loads; Start
    /// clears it. Keys run 0, 1, 2… in the order matching entries appear in ZembinList.Zoms.
    /// </summary>
    public static Dictionary<int, ZembinList> zembineNames = new Dictionary<int, ZembinList>(); //当前停留点需要生成的怪物列表
    /// <summary>
    /// Stop index for which zembineNames was last built; -1 forces a rebuild on the first
    /// CreatEnemy call.
    /// </summary>
    public static int nowjm = -1;                                                               //判断是否初始化

    /// <summary>
    /// Movement paths: leaving stop index 0 follows point1, and leaving index N follows point(N+1),
    /// up to point14 for index 13; point1[0] is also the player's starting pose.
    /// </summary>
    public Transform[] point1;                                          //定义移动点集合
    public Transform[] point2;
    public Transform[] point3;
    public Transform[] point4;
    public Transform[] point5;
    public Transform[] point6;
    public Transform[] point7;
    public Transform[] point8;
    public Transform[] point9;
    public Transform[] point10;
    public Transform[] point11;
    public Transform[] point12;
    public Transform[] point13;
    public Transform[] point14;
    public Transform[] point15;
    public Transform[] point16;
    /// <summary>
    /// Path chosen when a stop is cleared; read by MoveAction and by the final turn toward its last
    /// transform's rotation.
    /// </summary>
    private Transform[] controlPath;
    private Transform obj_r;
    private Transform cam_r;

    /// <summary>
    /// Set by MoveAction on arrival; while true, Update turns the player toward the end rotation
    /// instead of moving.
    /// </summary>
    private bool atuchyidongpoint = false;//是否到达移动点
    public BossShow BOSS;
    /// <summary>
    /// Helper transform placed on the path and aimed slightly ahead each frame, so its rotation
    /// gives the direction of travel.
    /// </summary>
    public Transform mypoint;
    /// <summary>
    /// Progress along controlPath; grows by Time.deltaTime * moveSpeed and is reset to 0 on
    /// arrival.
    /// </summary>
    private float pathPosition = 0;
    /// <summary>
    /// Round-robin index into the current spawn set; it persists across CreatEnemy calls and is
    /// reset to 0 when a new path is chosen.
    /// </summary>
    private int creatType = 0;
    /// <summary>
    /// Entry index appended to each spawn message.
    /// </summary>
    private int dd_ = 0;
    #region  在面板中显示怪物的行进路径
    /// <summary>
    /// Editor gizmo: draws each movement path that has at least two points, alternating green and
    /// blue so consecutive paths can be told apart in the Scene view.
    /// </summary>
    private void OnDrawGizmos()
    {
        if (point1.Length > 1)
        {
            iTween.DrawPath(point1, Color.green);
        }
        if (point2.Length > 1)
        {
            iTween.DrawPath(point2, Color.blue);
        }
        if (point3.Length > 1)
        {
            iTween.DrawPath(point3, Color.green);
        }
        if (point4.Length > 1)
        {
            iTween.DrawPath(point4, Color.blue);
        }
        if (point5.Length > 1)
        {
            iTween.DrawPath(point5, Color.green);
        }
        if (point6.Length > 1)
        {
            iTween.DrawPath(point6, Color.blue);
        }
        if (point7.Length > 1)
        {
            iTween.DrawPath(point7, Color.green);
        }
        if (point8.Length > 1)
        {
            iTween.DrawPath(point8, Color.blue);
        }
        if (point9.Length > 1)
        {
            iTween.DrawPath(point9, Color.green);
        }
        if (point10.Length > 1)
        {
            iTween.DrawPath(point10, Color.blue);
        }
        if (point11.Length > 1)
        {
            iTween.DrawPath(point11, Color.green);
        }
        if (point12.Length > 1)
        {
            iTween.DrawPath(point12, Color.blue);
        }
        if (point13.Length > 1)
        {
            iTween.DrawPath(point13, Color.green);
        }
        if (point14.Length > 1)
        {
            iTween.DrawPath(point14, Color.blue);
        }
        if (point15.Length > 1)
        {
            iTween.DrawPath(point15, Color.green);
        }
        if (point16.Length > 1)
        {
            iTween.DrawPath(point16, Color.blue);
        }
    }
    #endregion
    //初始化
    void Start()
    {
        // Player and MessionControl are looked up by tag; if either tagged object is absent,
        // FindWithTag returns null and the member access throws.
        Player = GameObject.FindWithTag("Player").transform;
        mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
        // Static state is reset before the first spawn so that CreatEnemy sees JMcunt 0 differ
        // from nowjm -1 and builds the table from the standPoint 1 entries.
        zembineNames.Clear();
        nowjm = -1;
        plc = Player.GetComponent<PlayerControl>();
        Player.position = point1[0].position;
        Player.rotation = point1[0].rotation;
        // Computed before CreatEnemy rebuilds NeedKillEnemyNum and MonsterCunt, so it uses their
        // initial values, e.g. 20 * 4 * yidongcunt 3 = 240.
        needkill = NeedKillEnemyNum * MonsterCunt * yidongcunt;
        // The first batch passes "false" in its message, while later batches pass "true";
        // startTalk enables EnemyControl on every tracked monster once the mission has started.
        CreatEnemy(EnemyNum, "false");
        // The OBJ child and its camera child are turned back to identity while moving, unless
        // CameraControl.AutoFight is set.
        obj_r = Player.FindChild("OBJ");
        cam_r = obj_r.FindChild("camera");
    }

    //开始倒计时
    public void Daojishi()
    {
        // Starts the MessionControl countdown with 1200, the same value MoveAction uses after
        // later moves.
        StartCoroutine(mession.DaoJiShi(1200));
    }

    //任务开始时的语音
    IEnumerator startTalk(int key)
    {
        //怪物开始移动
        foreach (GameObject obj_ in Obj)
        {
            // Each tracked monster that has an EnemyControl component gets it enabled before any
            // dialogue wait.
            if (obj_.GetComponent<EnemyControl>())
            {
                obj_.GetComponent<EnemyControl>().enabled = true;
            }
        }

        // Dialogue is only chosen when JuQingList.List[0].isSuccess is non-zero; otherwise the
        // coroutine ends after enabling the monsters.
        if (JuQingList.List[0].isSuccess != 0)//如果剧情任务开启，哪先不执行战斗剧情
        {
            // missionType 1 waits one second before the dialogue; other types wait 0.01 seconds.
            if (missionType == 1)
            {
                yield return new WaitForSeconds(1);     //延时播放剧情
            }
            else
            {
                yield return new WaitForSeconds(0.01f);
            }

            #region 根据关卡类型，分配战斗语音
            // key is the stop index the dialogue belongs to (0 at start, JMcunt + 1 after a
            // clear); together with MessionControl.StartType it selects the string passed to
            // ShowTalk. Keys above 2, and StartType values without a case, show nothing.
            switch (key)
            {
                case 0:
                    switch (MessionControl.StartType)
                    {
                        case 1:
                            StartCoroutine(mession.ShowTalk("S1_1H=S1_1W"));
                            break;
                        case 2:
                            StartCoroutine(mession.ShowTalk("S2_1W=S2_1H"));
                            break;
                        case 3:
                            StartCoroutine(mession.ShowTalk("S3_1H=S3_1W"));
                            break;
                        case 4:
                            StartCoroutine(mession.ShowTalk("S4_1H=S4_1W"));
                            break;
                        case 6:
                            StartCoroutine(mession.ShowTalk("S6_1W=S6_1M"));
                            break;
                        case 7:
                            StartCoroutine(mession.ShowTalk("S7_1H=S7_1W"));
                            break;
                        case 8:
                            StartCoroutine(mession.ShowTalk("S8_1W=S8_1M"));
                            break;
                        case 10:
                            StartCoroutine(mession.ShowTalk("S10_1M=S10_1W"));
                            break;
                        case 11:
                            StartCoroutine(mession.ShowTalk("S11_1W=S11_1H"));
                            break;
                        case 12:
                            StartCoroutine(mession.ShowTalk("S12_1H=S12_1M"));
                            break;
                        case 13:
                            StartCoroutine(mession.ShowTalk("S13_1H=S13_1W"));
                            break;
                        case 15:
                            StartCoroutine(mession.ShowTalk("S15_1W=S15_1H"));
                            break;
                        case 16:
                            StartCoroutine(mession.ShowTalk("S16_1H=S16_1M"));
                            break;
                        case 17:
                            StartCoroutine(mession.ShowTalk("S17_1W=S17_1H"));
                            break;
                        case 18:
                            StartCoroutine(mession.ShowTalk("S18_1W=S18_1H"));
                            break;
                        case 19:
                            StartCoroutine(mession.ShowTalk("S19_1H=S19_1W=S19_1M"));
                            break;
                        case 21:
                            StartCoroutine(mession.ShowTalk("S21_1H=S21_1M"));
                            break;
                        case 22:
                            StartCoroutine(mession.ShowTalk("S22_1H=S22_1M"));
                            break;
                        case 23:
                            StartCoroutine(mession.ShowTalk("S23_1W=S23_1H"));
                            break;
                    }
                    break;
                case 1:
                    switch (MessionControl.StartType)
                    {
                        case 1:
                            StartCoroutine(mession.ShowTalk("S1_2H"));
                            break;
                        case 2:
                            StartCoroutine(mession.ShowTalk("S2_2H=S2_2W"));
                            break;
                        case 7:
                            StartCoroutine(mession.ShowTalk("S7_2W=S7_2H"));
                            break;
                        case 8:
                            StartCoroutine(mession.ShowTalk("S8_1H=S8_2M"));
                            break;
                        case 10:
                            StartCoroutine(mession.ShowTalk("S10_2W=S10_2M"));
                            break;
                        case 11:
                            StartCoroutine(mession.ShowTalk("S11_2H=S11_1M"));
                            break;
                        case 16:
                            StartCoroutine(mession.ShowTalk("S16_1W=S16_2M"));
                            break;
                        case 17:
                            StartCoroutine(mession.ShowTalk("S17_2W"));
                            break;
                    }
                    break;
                case 2:
                    switch (MessionControl.StartType)
                    {
                        case 1:
                            StartCoroutine(mession.ShowTalk("S1_2W=S1_3H"));
                            break;
                        case 2:
                            StartCoroutine(mession.ShowTalk("S2_3H"));
                            break;
                        case 3:
                            StartCoroutine(mession.ShowTalk("S3_2W=S3_2H"));
                            break;
                        case 12:
                            StartCoroutine(mession.ShowTalk("S12_1W=S12_2M"));
                            break;
                        case 13:
                            StartCoroutine(mession.ShowTalk("S13_2H=S13_1M"));
                            break;
                        case 15:
                            StartCoroutine(mession.ShowTalk("S15_2W=S15_2H"));
                            break;
                        case 18:
                            StartCoroutine(mession.ShowTalk("S18_2H=S18_2W"));
                            break;
                        case 19:
                            StartCoroutine(mession.ShowTalk("S19_2H=S19_2M"));
                            break;
                        case 21:
                            StartCoroutine(mession.ShowTalk("S21_1W=S21_2H"));
                            break;
                        case 22:
                            StartCoroutine(mession.ShowTalk("S22_1W=S22_2H"));
                            break;
                        case 23:
                            StartCoroutine(mession.ShowTalk("S23_2H"));
                            break;
                    }
                    break;
            }
            #endregion
        }
    }

    void Update()
    {
        // Runs once, on the first frame after MessionControl.hadstart becomes true, to enable the
        // monsters and start the opening dialogue.
        if (firstDo && MessionControl.hadstart)
        {
            StartCoroutine(startTalk(0));
            firstDo = false;
        }
        if (Obj.Count > 0)
        {
            // Each null entry (a destroyed monster) is removed, and while the quota
            // NeedKillEnemyNum * MonsterCunt is not yet reached, one replacement is spawned for
            // it, keeping the number alive near the batch size.
            for (int i = 0; i < Obj.Count; i++)
            {
                if (Obj[i] == null)
                {
                    Obj.RemoveAt(i);
                    if (now_monster < NeedKillEnemyNum * MonsterCunt)
                    {
                        CreatEnemy(1, "true");
                    }
                }
            }
        }
        #region 判断任务是否完成和继续下一个移动点上的怪物生成任务
        // A stop is cleared when its quota has been spawned and no tracked monster remains; e.g.
        // entries with counts 5 and 3 and a first wave of 2 give 8 * 2 = 16 spawns.
        if (now_monster >= NeedKillEnemyNum * MonsterCunt && Obj.Count < 1)
        {
            mession.stopC = true;
            // The check comes before JMcunt is raised, so with yidongcunt 2 the player fights at
            // stop indices 0 to 3 and moves three times before GameFinish.
            if (JMcunt > yidongcunt)                                                                    //如果停留点都移动过的话，游戏结束
            {
                StartCoroutine(mession.GameFinish());   //判断任务是否完成
                this.enabled = false;
            }
            else
            {
                // now_monster is zeroed below when the move is offered, which keeps this branch
                // from running again on the following frames.
                TeamAI.YDCount++;
                if (MessionControl.gonextpoint == false)                                                //弹出提示移动页面
                {
                    // Only JMcunt 0 to 13 have a path; for other values controlPath keeps its
                    // previous array.
                    switch (JMcunt)
                    {
                        case 0:
                            controlPath = point1;
                            break;
                        case 1:
                            controlPath = point2;
                            break;
                        case 2:
                            controlPath = point3;
                            break;
                        case 3:
                            controlPath = point4;
                            break;
                        case 4:
                            controlPath = point5;
                            break;
                        case 5:
                            controlPath = point6;
                            break;
                        case 6:
                            controlPath = point7;
                            break;
                        case 7:
                            controlPath = point8;
                            break;
                        case 8:
                            controlPath = point9;
                            break;
                        case 9:
                            controlPath = point10;
                            break;
                        case 10:
                            controlPath = point11;
                            break;
                        case 11:
                            controlPath = point12;
                            break;
                        case 12:
                            controlPath = point13;
                            break;
                        case 13:
                            controlPath = point14;
                            break;
                    }
                    // Dialogue for the next stop starts while the move prompt is shown; resetting
                    // creatType makes the next stop's spawns begin at its first spawn transform.
                    StartCoroutine(startTalk(JMcunt + 1));
                    mession.GoNextShow();
                    now_monster = 0;                                                      //当前怪物数量为0
                    creatType = 0;
                }
            }
        }
        #endregion
        #region 执行移动的播放动作
        // While gonextpoint is true, the player either travels along controlPath or, after
        // arrival, turns in place.
        if (MessionControl.gonextpoint)
        {
            if (atuchyidongpoint == true)                                                       //到达移动点1						
            {
                // Turns at most 2 degrees per frame toward the last path transform's rotation; a
                // 90-degree difference takes 45 frames.
                Player.rotation = Quaternion.RotateTowards(Player.rotation, controlPath[controlPath.Length - 1].rotation, 2f);
                plc.animations.animation.CrossFade("Idle");
                // The next stop starts only when the rotation matches: JMcunt is advanced first,
                // so CreatEnemy picks the new spawn set and rebuilds the entry table for it.
                if (Player.rotation == controlPath[controlPath.Length - 1].rotation)            //到达移动点1
                {
                    MessionControl.gonextpoint = false;                                         //改变移动状态
                    atuchyidongpoint = false;
                    mession.close_.SetActive(false);
                    JMcunt += 1;
                    CreatEnemy(EnemyNum, "true");
                }
            }
            else
            {
                //还原头部动作
                if (CameraControl.AutoFight == false)
                {
                    // The head and camera children are turned back toward identity at 2 degrees
                    // per frame while moving.
                    obj_r.localRotation = Quaternion.RotateTowards(obj_r.localRotation, Quaternion.identity, 2f);   //玩家旋转
                    cam_r.localRotation = Quaternion.RotateTowards(cam_r.localRotation, Quaternion.identity, 2f);
                }
                plc.animations.animation.Play("Run");
                MoveAction(controlPath);
            }
        }
        #endregion
        //时间结束时补充怪物
        if (mession.timeOver)
        {
            // When the timer reports timeOver with monsters still alive, a full EnemyNum batch is
            // added; at stop index 1, now_monster is also lowered by NeedKillEnemyNum. Example:
            // now_monster 16, EnemyNum 20 and NeedKillEnemyNum 8 give 16 + 20 - 8 = 28.
            if (Obj.Count > 0)
            {
                CreatEnemy(EnemyNum, "true");
                if (JMcunt == 1)
                {
                    now_monster -= NeedKillEnemyNum;
                }
                needkill += NeedKillEnemyNum;
            }
            // The flag is cleared whether or not a refill happened, so each timeOver signal is
            // handled once.
            mession.timeOver = false;
        }
    }
    #region  在两个点之间的插点运动，以及运动后的图标变换
    void MoveAction(Transform[] Path)
    {
        // Travel time depends on moveSpeed, not path length, because arrival is forced when
        // pathPosition reaches 0.99; moveSpeed 0.1 takes about 9.9 seconds of accumulated
        // deltaTime.
        pathPosition += Time.deltaTime * moveSpeed;
        // Arrival by distance: within 0.2 units of the final path point, the move ends and the
        // countdown restarts with 1200.
        if (Vector3.Distance(Player.position, Path[Path.Length - 1].position) < 0.2f)
        {
            atuchyidongpoint = true;
            StartCoroutine(mession.DaoJiShi(1200));
            pathPosition = 0;
            return;
        }
        // Arrival by progress: the countdown after leaving stop index 0 is 1800, and after later
        // stops it is 1200.
        if (pathPosition >= (0.99f))
        {
            atuchyidongpoint = true;
            if (JMcunt == 0)
            {
                StartCoroutine(mession.DaoJiShi(1800));
            }
            else
            {
                StartCoroutine(mession.DaoJiShi(1200));
            }
            pathPosition = 0;
            return;
        }
        // t stays in [0, 0.99) here, so % 1 leaves it unchanged; the look-ahead point at t + 0.01
        // aims mypoint along the path.
        float t = pathPosition % 1;
        mypoint.position = iTween.PointOnPath(Path, t);
        mypoint.LookAt(iTween.PointOnPath(Path, t + lookAheadAmount));
        Player.position = mypoint.position;

        // Position snaps to the path each frame, while rotation follows mypoint at no more than 2
        // degrees per frame.
        Player.rotation = Quaternion.RotateTowards(Player.rotation, mypoint.rotation, 2f);
    }
    #endregion
    //开始生成怪物
    void GetObj(GameObject obj_)
    {
        // Adds a monster to Obj so Update can notice when it is destroyed.
        Obj.Add(obj_);
    }
    void CreatEnemy(int ENum, string active)
    {
        // The entry table is rebuilt only on the first call at a stop; replacement and refill
        // calls at the same stop reuse it.
        if (JMcunt != nowjm)    //判断是否需要生成新的怪物
        {
            int key = 0;
            NeedKillEnemyNum = 0;
            zembineNames.Clear();
            for (int i = 0; i < ZembinList.Zoms.Count; i++)
            {
                // standPoint is one-based: stop index JMcunt 0 uses the entries with standPoint 1.
                if (ZembinList.Zoms[i].standPoint == (JMcunt + 1))
                {
                    Debug.Log("僵尸IDID：" + ZombiesMES.Zoms[ZembinList.Zoms[i].zombiesId].modeId);
                    zembineNames.Add(key, ZembinList.Zoms[i]);
                    NeedKillEnemyNum += ZembinList.Zoms[i].count;
                    key++;
                }
            }
            // At least one entry must match the stop, otherwise key 0 is missing and the indexer
            // throws KeyNotFoundException; only the first entry's wave is used.
            MonsterCunt = zembineNames[0].wave;
            nowjm = JMcunt;
            dd_ = 0;
        }
        // JMcunt 0 to 13 select points to points14; any other value spawns nothing and leaves
        // now_monster unchanged.
        switch (JMcunt)
        {
            case 0:
                for (int i = 0; i < ENum; i++)
                {
                    // Each spawn sends a message such as "true_null_1" to a spawn transform.
                    // Example: three transforms, two entries and ENum 4, starting from creatType 0
                    // and dd_ 0, give transform/entry pairs 0/0, 1/1, 2/0, 0/1.
                    points[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    // dd_ cycles through the stop's entry list the same way, and it restarts at 0
                    // when the list is rebuilt for a new stop.
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 1:
                for (int i = 0; i < ENum; i++)
                {
                    points2[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points2.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 2:
                for (int i = 0; i < ENum; i++)
                {
                    points3[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points3.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 3:
                for (int i = 0; i < ENum; i++)
                {
                    points4[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points4.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 4:
                for (int i = 0; i < ENum; i++)
                {
                    points5[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points5.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 5:
                for (int i = 0; i < ENum; i++)
                {
                    points6[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points6.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 6:
                for (int i = 0; i < ENum; i++)
                {
                    points7[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points7.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 7:
                for (int i = 0; i < ENum; i++)
                {
                    points8[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points8.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 8:
                for (int i = 0; i < ENum; i++)
                {
                    points9[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points9.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 9:
                for (int i = 0; i < ENum; i++)
                {
                    points10[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points10.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 10:
                for (int i = 0; i < ENum; i++)
                {
                    points11[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points11.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 11:
                for (int i = 0; i < ENum; i++)
                {
                    points12[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points12.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 12:
                for (int i = 0; i < ENum; i++)
                {
                    points13[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points13.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
            case 13:
                for (int i = 0; i < ENum; i++)
                {
                    points14[creatType].SendMessage("CreatEnemys", active + "_null_" + dd_);//创建怪物
                    now_monster++;
                    creatType++;
                    if (creatType >= points14.Length)
                    {
                        creatType = 0;
                    }
                    dd_++;
                    if (dd_ >= zembineNames.Count)
                    {
                        dd_ = 0;
                    }
                }
                break;
        }
    }
}
