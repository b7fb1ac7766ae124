/*
 * Runs a scripted tutorial for level 1 as a stage machine held in myStage, which Update and
 * several coroutines advance. Each stage shows or hides TrainObj entries, changes Time.timeScale
 * to freeze or slow play, and waits for a click, a fire event or a mission counter. ShowMove,
 * ShowMoveDone and FindHead set the next stage after a delay, so Update guards against starting
 * them twice. TestFPS lowers the stored quality level while frames stay slow. Stages run from 0 to
 * 10, and stage 10 has no handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Training : MonoBehaviour
{
    public GameObject MessionObj;
    public GameObject SkillsObj;
    public GameObject SkillsObj2;
    public GameObject PlayerObj;
    public TeXiaoKaiGuan TeXiaoScript;
    public UITexture Aim;
    public Transform[] TrainObj;
    public Transform[] TrainObj_left;
    public Transform Head_Lock;
    public Transform Foot_Lock;
    public TweenColor AutoFightTween;
    public Camera Cam3D;
    public Camera Cam2D;
    private bool findHead = false;
    private EnemyControl EnemyScript;
    private GameObject ZombieHead;
    private GameObject ZombieFoot;
    private float TimeCount;
    private bool aimed;
    private Vector3 SlowPos;
    private bool didHead;
    private bool FPStested;
    private bool findingHead;
    private bool findingFoot;
    private float BGTrans = 1;
    private bool findFoot;
    private int myStage;
    private GameObject[] Enemies;
    public GameObject TalkObj;
    static Dictionary<string, int> gc = new Dictionary<string, int>();
    bool Active1 = false;
    public static bool DidFired = false;

    // Use this for initialization
    void Start()
    {

        // Active1 is fixed once at Start, so for any other level Update does nothing.
        if (LevelSelect.nowID == 1)
        {
            Active1 = true;
        }
        else
        {
            Active1 = false;
        }

    }

    /// <summary>
    /// After three scaled seconds this shows TrainObj[12] and restarts the timer that stage 5
    /// counts with.
    /// </summary>
    IEnumerator ShowAim()
    {
        yield return new WaitForSeconds(3);
        TrainObj[12].gameObject.SetActive(true);
        TimeCount = 0;
    }

    IEnumerator TestFPS()
    {
        // There are three checks: the first after three seconds, then two more four seconds apart.
        // Each one sets quality to 6, 3 and then 0 if the frame at that moment took over 0.04 s
        // (below 25 fps). A fast frame at one check skips only that step, and later checks still
        // run.
        int FitLevel = PlayerPrefs.GetInt("quality");
        yield return new WaitForSeconds(3);
        if (Time.deltaTime > 0.04f)
        {
            FitLevel = 6;
            PlayerPrefs.SetInt("quality", FitLevel);
            TeXiaoScript.GetAction(FitLevel);
        }
        yield return new WaitForSeconds(4);
        if (Time.deltaTime > 0.04f)
        {
            FitLevel = 3;
            PlayerPrefs.SetInt("quality", FitLevel);
            TeXiaoScript.GetAction(FitLevel);
        }
        yield return new WaitForSeconds(4);
        if (Time.deltaTime > 0.04f)
        {
            FitLevel = 0;
            PlayerPrefs.SetInt("quality", FitLevel);
            TeXiaoScript.GetAction(FitLevel);
        }

    }
    IEnumerator ShowMove()
    {

        // WaitForSeconds uses scaled time. Update has just reset timeScale to 1, so this is about
        // 3.1 real seconds before play slows to a tenth.
        yield return new WaitForSeconds(3.1f);

        Time.timeScale = 0.1f;

        TrainObj[14].gameObject.SetActive(false);
        DidFired = false;
        // The stage only advances from 1, so a late run cannot pull the machine back.
        if (myStage == 1)
        {
            myStage = 2;
        }

    }
    IEnumerator ShowMoveDone()
    {
        yield return new WaitForSeconds(1.5f);

        // Stage 4 lasts for this delay. TimeCount resets so stage 5 counts from zero.
        TrainObj[2].gameObject.SetActive(true);
        TimeCount = 0;
        myStage = 5;
    }
    /// <summary>
    /// findingHead blocks Update in stage 6 from starting a second search while this one waits. Until
    /// both the head and the foot are found, Update starts another search.
    /// </summary>
    IEnumerator FindHead()
    {

        findingHead = true;
        findingFoot = true;
        yield return new WaitForSeconds(1.5f);
        // Enemies are matched by object name. Only the first head and first foot collider are
        // kept, and a part found in an earlier search survives later ones.
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");

        for (int i = 0; i < Enemies.Length; i++)
        {
            switch (Enemies[i].name)
            {
                case "Collider_head":
                    if (ZombieHead == null)
                    { ZombieHead = Enemies[i]; }
                    break;
                case "Collider_foot":
                    if (ZombieFoot == null)
                    { ZombieFoot = Enemies[i]; }
                    break;
            }
        }

        if (ZombieHead != null)
        {
            findHead = true;

            Head_Lock.gameObject.SetActive(true);

        }

        if (ZombieFoot != null)
        {
            findFoot=true;
            Foot_Lock.gameObject.SetActive(true);

        }
        // Stage 7 is reached only when both parts are found. Otherwise the flags below clear and
        // Update starts another search.
        if (ZombieHead != null && ZombieFoot != null)
        {
            DidFired = false;
            myStage = 7;
            Time.timeScale = 0.1f;
        }
        findingHead = false;
        findingFoot = false;
    }

    // Update is called once per frame
    void Update()
    {
        {
            if (Active1)
            {
                TalkObj.gameObject.SetActive(false);
                
            
                // Held at zero on every frame while the tutorial runs.
                BaoZouControl.cuntadd = 0;



                if (myStage == 0 && MessionControl.hadstart)
                {
                    TrainObj[5].gameObject.SetActive(false);
                    SkillsObj.gameObject.SetActive(false);
                    SkillsObj2.gameObject.SetActive(false);
                    // A timeScale of 0.01 nearly freezes play while TrainObj[10] is shown. Stage 1
                    // then waits until both it and TrainObj[11] are inactive.
                    Time.timeScale = 0.01f;
                    TrainObj[10].gameObject.SetActive(true);
                    myStage = 1;
                }
                // Activating TrainObj[11] below makes this test false on later frames, so the
                // report, the story flag and ShowMove run only once.
                if (myStage == 1 && !TrainObj[10].gameObject.activeSelf && !TrainObj[11].gameObject.activeSelf)
                {
                    Time.timeScale = 1;

                    TrainObj[11].gameObject.SetActive(true);

                    SocketSend.SendMSG16(UserBo.ub.userId, 0, 4);
                    JuQingList.List[0].isSuccess = 1;
                    StartCoroutine("ShowMove");

                }
                if (myStage == 2 && TrainObj[11].gameObject.activeSelf)
                {
                    // Stage 2 begins only after ShowMove has run. A click hides TrainObj[14] and
                    // moves on, and a fire while still in stage 2 also passes the next check.
                    if (Input.GetMouseButtonDown(0))
                    {
                        TrainObj[14].gameObject.SetActive(false);
                        myStage = 3;
                    }
                }

                if (myStage == 3 || myStage == 2)
                {
                    // ShowMove clears DidFired on entering stage 2, and this class only ever
                    // clears it, so only a shot registered after that point counts.
                    if (DidFired && !TrainObj[14].gameObject.activeSelf)
                    {

                        TrainObj[11].gameObject.SetActive(false);
                        Time.timeScale = 1;
                        myStage = 4;
                        StartCoroutine("ShowMoveDone");
                        // TestFPS starts here, just after timeScale returns to 1.
                        StartCoroutine("TestFPS");
                    }
                }

                if (myStage == 5)
                {
                    if (TrainObj[2].gameObject.activeSelf)
                    {
                        // A click sets TimeCount to 3 to skip the rest of the wait. For example, a
                        // click at 1.2 s hides the panel on that same frame.
                        TimeCount += Time.deltaTime;
                        if (Input.GetMouseButtonDown(0))
                        {
                            TimeCount = 3;
                        }

                        if (TimeCount >= 3)
                        {
                            TrainObj[2].gameObject.SetActive(false);
                            myStage = 6;
                        }
                    }
                }
                if (myStage == 6 && MessionJianMie.nowjm == 1)
                {
                    // findingHead stops FindHead runs from overlapping. Once both parts are found,
                    // no new search starts, and FindHead itself moves the stage to 7.
                    if (!(findHead && findFoot) && !findingHead)
                    {
                        TrainObj[1].gameObject.SetActive(true);
                        StartCoroutine("FindHead");
                    }
                }

                if (myStage == 7)
                {
                    if (findHead && ZombieHead != null && MessionControl.hadstart && !DidFired)
                    {
                        TrainObj[0].gameObject.SetActive(true);
                        Vector3 v3 = Cam3D.WorldToScreenPoint(ZombieHead.transform.position);

                        // WorldToScreenPoint measures from the bottom-left corner. Subtracting
                        // half the screen gives an offset from the centre for the marker's
                        // localPosition; for example, on 960x640 a point at (600, 400) becomes
                        // (120, 80).
                        v3 = new Vector3(v3.x - Screen.width * 0.5f, v3.y - Screen.height * 0.5f, 0);

                        Head_Lock.transform.localPosition = v3;
                    }
                    if (findFoot && ZombieFoot != null && MessionControl.hadstart && !DidFired)
                    {
                        TrainObj[0].gameObject.SetActive(true);
                        Vector3 v3 = Cam3D.WorldToScreenPoint(ZombieFoot.transform.position);

                        v3 = new Vector3(v3.x - Screen.width * 0.5f, v3.y - Screen.height * 0.5f, 0);

                        Foot_Lock.transform.localPosition = v3;
                    }

                    // Any fire in stage 7 ends it, restores normal speed and clears the found
                    // flags. ZombieHead and ZombieFoot keep their references.
                    if (MessionControl.hadstart && DidFired)
                    {
                        TrainObj[0].gameObject.SetActive(false);
                        TrainObj[1].gameObject.SetActive(false);
                        Time.timeScale = 1;
                        myStage = 8;
                        findHead = false;
                        findFoot = false;
                    }
                }
                if (myStage == 8)
                {
                    // This is re-activated every frame until the mission counter reaches 2.
                    TrainObj[3].gameObject.SetActive(true);
                    if (MessionJianMie.nowjm == 2)
                    {
                        TrainObj[5].gameObject.SetActive(true);
                        TrainObj[3].gameObject.SetActive(false);
                        AutoFightTween.enabled = true;
                        TrainObj[12].gameObject.SetActive(true);
                        myStage = 9;
                        Time.timeScale = 0.01f;

                    }
                }
                if (myStage == 9)
                {
                    if (TrainObj[12].gameObject.activeSelf)
                    {
                        if (Input.GetMouseButtonDown(0))
                        {
                            TrainObj[12].gameObject.SetActive(false);
                            AutoFightTween.enabled = false;
                            Time.timeScale = 1;
                            TrainObj[6].gameObject.SetActive(true);
                            // AutoFightBt is sent only while CameraControl.AutoFight is false, and
                            // the flag is then set true either way.
                            if (CameraControl.AutoFight == false)
                            {
                                MessionObj.SendMessage("AutoFightBt");
                            }
                            CameraControl.AutoFight = true;
                            myStage = 10;
                            TrainObj[7].gameObject.SetActive(false);
                            TrainObj[13].gameObject.SetActive(true);
                        }
                    }

                }



            }
        }
    }



}
