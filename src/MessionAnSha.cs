/*
 * Runs an assassination-style mission: Start spawns a random enemy prefab at each spawn point and
 * places the player, then Update waits for the static MessionControl.hadstart flag. Each started
 * frame it prunes destroyed enemies from Obj, and when a free enemy is within 12 units it either
 * starts the failed-attempt sequence (player in front of the enemy) or reports this transform to
 * the "Skills" object (player behind). Clicking a path marker twice within 20 frames moves the
 * player along the matching points array through MoveAction. A positive MessionControl.fire_cunt
 * makes every enemy non-free, and an empty list with EnemyNum at zero finishes the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MessionAnSha : MonoBehaviour {
	public GameObject[] Enemys;
	public Transform[] creatpoint;
	public Transform playerpoint;
	public GameObject tagerpoint;
    private Transform player;
    public List<GameObject> Obj = new List<GameObject>();
    /// <summary>
    /// Copied into every spawned EnemyControl in Start.
    /// </summary>
    public int add_len = 6;
    /// <summary>
    /// Five editor-set waypoint paths, chosen by the names point_move1 to point_move5 in Update and
    /// walked by MoveAction.
    /// </summary>
    public Transform[] points1;
    public Transform[] points2;
    public Transform[] points3;
    public Transform[] points4;
    public Transform[] points5;
    /// <summary>
    /// Colliders hidden together when the player is noticed; MoveAction re-enables only the one at
    /// index nowpoint after each finished path.
    /// </summary>
    public GameObject[] movecollider;
    private PlayerControl pcl;
    /// <summary>
    /// Read nowhere in this class.
    /// </summary>
    private float nextdo;
    private bool moveTo;
    private Transform tager;
    /// <summary>
    /// Frame countdown for the two-click check: a first click sets it to 20, and it drops by one
    /// each frame.
    /// </summary>
    private int click;
    /// <summary>
    /// Makes the "GetTagerMes" message go out once per approach from behind; a removed enemy or a
    /// frontal approach resets it.
    /// </summary>
    private bool isback;
    /// <summary>
    /// Set to the spawn count in Start and lowered once per destroyed entry found in Obj; the game
    /// only finishes when it reaches zero or less.
    /// </summary>
    private int EnemyNum;
    private MessionControl mession;
    /// <summary>
    /// Latches the fire_cunt reaction so it runs only once.
    /// </summary>
    bool fire;
    /// <summary>
    /// Makes the first started frame's setup run once.
    /// </summary>
    private bool firstdo;
    public float enemyRoteRate=4f;
    /// <summary>
    /// Index 0 takes the player's pose during the animations, index 1 plays the paired clip, and
    /// index 2 gives the pose the target is moved to.
    /// </summary>
    public Transform[] donghua;
    public ParticleSystem part;
    /// <summary>
    /// Draws each path in the Scene view, one colour per path; iTween needs at least two points, so
    /// shorter arrays are skipped.
    /// </summary>
    void OnDrawGizmos()
    {
            if (points1.Length > 1)
            {
                iTween.DrawPath(points1,Color.green);
            }
            if (points2.Length > 1)
            {
                iTween.DrawPath(points2,Color.blue);
            }
            if (points3.Length > 1)
            {
                iTween.DrawPath(points3,Color.yellow);
            }
            if (points4.Length > 1)
            {
                iTween.DrawPath(points4,Color.white);
            }
            if (points5.Length > 1)
            {
                iTween.DrawPath(points5,Color.black);
            }
    }
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so any Enemys index can be picked;
	/// each enemy starts free with 1600 life and its script enabled.
	/// </summary>
	void Start () {

        // Needs an object tagged "Player" that carries a PlayerControl.
        player = GameObject.FindWithTag("Player").transform;
        pcl = player.GetComponent<PlayerControl>();
        for (int i = 0; i < creatpoint.Length; i++)
        {
            GameObject EnemyOne = Instantiate(Enemys[Random.Range(0, Enemys.Length)],
                 creatpoint[i].position, creatpoint[i].rotation) as GameObject;
            EnemyControl ec = EnemyOne.GetComponent<EnemyControl>();
            ec.player = player;
            ec.Free = true;
            ec.Life = 1600;
            ec.add_len = add_len;
            ec.enabled = true;
            Obj.Add(EnemyOne);              
        }
        player.position = playerpoint.position;
        player.rotation = playerpoint.rotation;
        EnemyNum = creatpoint.Length;
        mession = GameObject.FindWithTag("UIControl").GetComponent<MessionControl>();
	}
	
	/// <summary>
	/// Nothing below runs until MessionControl.hadstart is true.
	/// </summary>
	void Update () {
        if (MessionControl.hadstart)
        {
            if (!firstdo)
            {
                MessionControl.gonextpoint = true;
                pcl.animations.gameObject.SetActive(false);
                firstdo = true;
            }
            // An empty list triggers the finish check only when EnemyNum has also been counted
            // down to zero.
            if (Obj.Count > 0)
            {
                for (int i = 0; i < Obj.Count; i++)
                {
                    if (Obj[i] == null)
                    {
                        Obj.RemoveAt(i);
                        EnemyNum--;
                        isback = false;
                    }
                    else
                    {
                        // Only one target is handled at a time: while moveTo is true, nearby free
                        // enemies are ignored.
                        if (Obj[i].GetComponent<EnemyControl>().Free && !moveTo && Vector3.Distance(player.position, Obj[i].transform.position) < 12)
                        {
                            tager = Obj[i].transform;
                            // The dot product of the enemy's forward axis with the vector to the
                            // player is positive when the player is in the enemy's front
                            // half-space. Example: an enemy facing +z with the player 5 units
                            // along +z gives 5, so the attempt fails.
                            if (Vector3.Dot(Obj[i].transform.TransformDirection(Vector3.forward), (player.position - Obj[i].transform.position)) > 0)
                            {
                                // GetActive(false) starts AnShaFail by name.
                                GetActive(false);
                                GameObject.FindWithTag("Skills").SendMessage("HideActive");
                                MessionControl.gonextpoint = false;
                                isback = false;
                                Debug.Log("在前面" + isback);
                            }
                            else
                            {
                                if (!isback)
                                {
                                    GameObject.FindWithTag("Skills").SendMessage("GetTagerMes", transform);
                                    isback = true;
                                }
                                Debug.Log("在后面" + isback);
                            }
                        }
                    }
                }
            }
            else
            {
                if (EnemyNum <= 0)
                {
                    StartCoroutine(mession.GameFinish());
                    this.enabled = false;
                }
            }
            if (moveTo)
            {
                MoveAction();
            }
            // Example: a click on point_move2 sets click to 20; a second click on it within the
            // next 19 frames still sees click of at least 1 and starts the move, otherwise the
            // countdown restarts.
            if (click > 0)
            {
                click--;
            }
            if (Input.GetButtonUp("Fire1") && player.gameObject.activeInHierarchy)
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    Debug.Log("击中    " + hit.transform.name);
                    switch (hit.transform.name)
                    {
                        case "point_move1":
                            {
                                if (click < 1)
                                {
                                    click = 20;
                                }
                                else
                                {
                                    moveTo = true;
                                    MessionControl.gonextpoint = true;
                                    pcl.animations.gameObject.SetActive(false);
                                    // The marker is hidden after use, and the player's "OBJ" child
                                    // has its local rotation reset so it faces the way LookAt
                                    // turns the player.
                                    controlPath = points1;
                                    hit.transform.gameObject.SetActive(false);
                                    player.FindChild("OBJ").localRotation = Quaternion.identity;
                                }
                            }
                            break;
                        case "point_move2":
                            {
                                if (click < 1)
                                {
                                    click = 20;
                                }
                                else
                                {
                                    moveTo = true;
                                    MessionControl.gonextpoint = true;
                                    pcl.animations.gameObject.SetActive(false);
                                    controlPath = points2;
                                    hit.transform.gameObject.SetActive(false);
                                    player.FindChild("OBJ").localRotation = Quaternion.identity;
                                }
                            }
                            break;
                        case "point_move3":
                            {
                                if (click < 1)
                                {
                                    click = 20;
                                }
                                else
                                {
                                    moveTo = true;
                                    MessionControl.gonextpoint = true;
                                    pcl.animations.gameObject.SetActive(false);
                                    controlPath = points3;
                                    hit.transform.gameObject.SetActive(false);
                                    player.FindChild("OBJ").localRotation = Quaternion.identity;
                                }
                            }
                            break;
                        case "point_move4":
                            {
                                if (click < 1)
                                {
                                    click = 20;
                                }
                                else
                                {
                                    moveTo = true;
                                    MessionControl.gonextpoint = true;
                                    pcl.animations.gameObject.SetActive(false);
                                    controlPath = points4;
                                    hit.transform.gameObject.SetActive(false);
                                    player.FindChild("OBJ").localRotation = Quaternion.identity;
                                }
                            }
                            break;
                        case "point_move5":
                            {
                                if (click < 1)
                                {
                                    click = 20;
                                }
                                else
                                {
                                    moveTo = true;
                                    MessionControl.gonextpoint = true;
                                    pcl.animations.gameObject.SetActive(false);
                                    controlPath = points5;
                                    hit.transform.gameObject.SetActive(false);
                                    player.FindChild("OBJ").localRotation = Quaternion.identity;
                                }
                            }
                            break;
                    }
                }
            }
            // Takes every enemy out of the free state, so the proximity check above stops
            // matching, and hides all move colliders.
            if (!fire&& MessionControl.fire_cunt > 0)
            {
                fire = true;
                for (int i = 0; i < Obj.Count; i++)
                {
                    if (Obj[i] != null)
                    {
                        Obj[i].GetComponent<EnemyControl>().Free = false;
                    }
                }
                for (int i = 0; i < movecollider.Length; i++)
                {
                    movecollider[i].SetActive(false);
                }
                MessionControl.gonextpoint = false;
                pcl.animations.gameObject.SetActive(true);
                GameObject.FindWithTag("Skills").SendMessage("HideActive");
            }
        }
	}
    /// <summary>
    /// pathPosition grows by deltaTime × moveSpeed, so at 0.1 a path takes about 9.9 s to reach
    /// 0.99. At that point the move stops, the position resets to 0, nowpoint advances and the next
    /// collider is shown if the array has one.
    /// </summary>
    void MoveAction()
    {
        if(controlPath != null && controlPath.Length>1)
        {
                pathPosition += Time.deltaTime * moveSpeed;
                if (pathPosition >= 0.99f)
                {
                    mession.close_.SetActive(false);
                    pathPosition = 0;
                    moveTo = false;
                    nowpoint++;
                    if(nowpoint<movecollider.Length)
                    movecollider[nowpoint].SetActive(true);
                   
                    return;
                }
                float goalPos = pathPosition % 1.0f;
                player.position = iTween.PointOnPath(controlPath, goalPos);
                // Facing a point 0.01 further along the path turns the player toward its direction
                // of travel.
                player.LookAt(iTween.PointOnPath(controlPath, goalPos + lookAheadAmount));

        }
    }
    private Transform[] controlPath;
    private float pathPosition;
    /// <summary>
    /// Path fraction added to the current position to find the point the player looks at.
    /// </summary>
    private float lookAheadAmount = 0.01f;
    public float moveSpeed = 0.1f;
    /// <summary>
    /// Counts finished paths; it indexes movecollider, so a value past the last index enables
    /// nothing.
    /// </summary>
    private int nowpoint;

    /// <summary>
    /// Success sequence: hides the player, poses donghua[0] in its place, moves and freezes the
    /// enemy held in tager, and after 4.3 s adds one kill and 600 score, destroys the enemy and
    /// restores the player. tager must already be set, as Update does before calling GetActive.
    /// </summary>
    IEnumerator Donghua()
    {
        player.gameObject.SetActive(false);
        donghua[0].position = player.position;
        donghua[0].rotation = player.rotation;
        donghua[0].gameObject.SetActive(true);
        donghua[0].animation.Play("cisha");
        donghua[1].animation.Play("ansha");
        tager.position = donghua[2].position;
        tager.rotation = donghua[2].rotation;
        part.Play();
        tager.GetComponent<NavMeshAgent>().Stop();
        EnemyControl en = tager. GetComponent<EnemyControl>();
        en.EnemyBody.animation.Play("behit");
        en.xuetiao.gameObject.SetActive(false);
        en.enabled = false;
        yield return new WaitForSeconds(4.3f);
        ++MessionControl.kill_num;
        Score.OldScore += 600;
        Destroy(tager.gameObject);
        player.gameObject.SetActive(true);
        donghua[0].gameObject.SetActive(false);
    }
    /// <summary>
    /// Failure sequence: setting moveTo first keeps Update's proximity check from starting another
    /// attempt. After 2.5 s it restores the player, makes all enemies non-free, hides every move
    /// collider and re-enables the target's script.
    /// </summary>
    IEnumerator AnShaFail()
    {
        moveTo = true;
        player.gameObject.SetActive(false);
        donghua[0].position = player.position;
        donghua[0].rotation = player.rotation;
        donghua[0].gameObject.SetActive(true);
        donghua[0].animation.Play("cisha");
        donghua[1].animation.Play("back");
        tager.position = donghua[2].position;
        tager.rotation = donghua[2].rotation;
        tager.GetComponent<NavMeshAgent>().Stop();
        EnemyControl en = tager.GetComponent<EnemyControl>();
        en.EnemyBody.animation.Play("back");
        en.enabled = false;
        yield return new WaitForSeconds(2.5f);       
        player.gameObject.SetActive(true);
        donghua[0].gameObject.SetActive(false);
        for (int i = 0; i < Obj.Count; i++)
        {
            if (Obj[i] != null)
            {
                Obj[i].GetComponent<EnemyControl>().Free = false;
            }
        }
        for (int i = 0; i < movecollider.Length; i++)
        {
            movecollider[i].SetActive(false);
        }       
        en.enabled = true;
        MessionControl.gonextpoint = false;
        pcl.animations.gameObject.SetActive(true);
    }
    /// <summary>
    /// Both coroutines are started by string name.
    /// </summary>
    private void GetActive(bool TT)
    {
        if (TT)
            StartCoroutine("Donghua");
        else
            StartCoroutine("AnShaFail");

    }
} 
