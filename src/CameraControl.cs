/*
 * Drives the player's view in two modes. With AutoFight off, NGUI drag events turn OBJ about the
 * vertical axis and OBJ2 about its right axis, and a cursor object follows the mouse. With
 * AutoFight on, Update scores every object tagged Enemy, locks onto the best one, drops it after a
 * miss streak or four seconds, and, once MessionControl.hadstart is true, turns OBJ2 toward it
 * with smoothed Euler angles. With gun type 3 it also triggers aiming and firing on PlayerObj. The
 * static DidHit flag is shared with ColliderHert, which sets it when a hit lands.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// Scales the drag delta into rotation; it is negated for the vertical axis, so an upward drag
    /// turns OBJ2 the opposite way about its right axis.
    /// </summary>
    public float move_speed = 5f;                         
    /// <summary>
    /// Limits are compared against quaternion components, not degrees: x bounds OBJ's
    /// localRotation.y and y bounds OBJ2's localRotation.x, both of which lie in -1..1, so the
    /// default of 1 almost never blocks.
    /// </summary>
    public Vector2 rotation_range = new Vector2(1, 1);
    public GameObject PlayerObj;
    public Transform OBJ;
    public Transform OBJ2;
    public Transform cuser;
    Vector2 add_move;

    /// <summary>
    /// Static so other scripts can switch auto-aim; Awake resets it, so each scene load starts in
    /// manual mode.
    /// </summary>
    public static bool AutoFight = false;
    void Start()
    {
    }  
    void Awake()
    {
        AutoFight = false;
    }
    Vector3 TarPos;
    Vector3 PlayerPos;
    Quaternion TargetAngles;
    float tx;
    float ty;
    float tz;
    float cx;
    float cy;
    float cz;
    void OnDrag()
    {
        // Ignored while AutoFight is set, so only Update turns OBJ2 then.
        if (!AutoFight)
        {
            add_move = UICamera.currentTouch.delta;
            if (add_move.x < 0)
            {
                // Each side checks only the limit it is moving toward, so a view that is past a
                // limit can still be dragged back.
                if (OBJ.localRotation.y > -rotation_range.x)
                {
                    // Dividing by timeScale plus 0.001 keeps the turn rate steady in slow motion
                    // and avoids dividing by zero when paused; at timeScale 0.5 the step roughly
                    // doubles.
                    OBJ.Rotate(Vector3.up * Time.deltaTime * add_move.x * move_speed / (Time.timeScale + 0.001f));
                }
            }
            else
            {
                if (OBJ.localRotation.y < rotation_range.x)
                {
                    OBJ.Rotate(Vector3.up * Time.deltaTime * add_move.x * move_speed / (Time.timeScale + 0.001f));
                }
            }
            if (add_move.y > 0)
            {
                if (OBJ2.localRotation.x > -rotation_range.y)
                {
                    OBJ2.Rotate(Vector3.right * Time.deltaTime * add_move.y * (-move_speed) / (Time.timeScale + 0.001f));
                }
            }
            else
            {
                if (OBJ2.localRotation.x < rotation_range.y)
                {
                    OBJ2.Rotate(Vector3.right * Time.deltaTime * add_move.y * (-move_speed) / (Time.timeScale + 0.001f));
                }
            }
            // The cursor appears only for diagonal drags, where both delta components are
            // non-zero; a purely horizontal drag leaves it as it was.
            if (add_move.x != 0 && add_move.y != 0)
            {
                cuser.localPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
                cuser.gameObject.SetActive(true);
            }
            if (MessionControl.gonextpoint)
            {
                cuser.gameObject.SetActive(false);
            }
        }
    }
    void OnReLease()
    {
    }
    /// <summary>
    /// Scores are indexed in step with Enemies, so the fixed size bounds how many tagged objects
    /// one search can score.
    /// </summary>
    int[] EnemyWeight = new int[100];
    GameObject[] Enemies;
    GameObject MyTarget;
    GameObject LastTarget;
    /// <summary>
    /// Seconds spent on the current target; above 4 the target is dropped.
    /// </summary>
    float AutoFightChache = 0;
    /// <summary>
    /// Counts search passes; every fourth one clears LastTarget and widens MaxDis by 10.
    /// </summary>
    int AutoFightIdleChache = 0;
    /// <summary>
    /// Search radius and the base of the distance score; it grows while searches fail and goes back
    /// to 70 when a target is picked or times out.
    /// </summary>
    float MaxDis = 70f;
    public GameObject CenterPoint;
    public GameObject BaoZouObj;
    /// <summary>
    /// Sniper cooldown in seconds, shared by the aim and fire steps.
    /// </summary>
    float SniperChache = 0;
    /// <summary>
    /// Tracking frames seen with DidHit false.
    /// </summary>
    int missCount = 0;
    void Update()
    {
        if (AutoFight)
        {
            if (!MessionControl.gonextpoint)
            {
                // Starts rage mode once the shared counter reaches 100, unless it is already
                // running.
                if (BaoZouControl.cuntadd >= 100 && !BaoZouControl.isBaozou)
                {
                    BaoZouObj.SendMessage("StartBaoZou");
                }
                // A search also runs when the current target's tag has changed, for example after
                // ColliderHert retags a killed part as DeadMan.
                if (MyTarget == null || MyTarget.tag != "Enemy")
                {
                    AutoFightIdleChache++;
                    if (AutoFightIdleChache > 3)
                    {
                        LastTarget = null;
                        MaxDis += 10;
                        AutoFightIdleChache = 0;
                    }
                    // Until a target is chosen, the camera aims at CenterPoint.
                    TarPos = CenterPoint.transform.position;
                    Enemies = GameObject.FindGameObjectsWithTag("Enemy");
                    int MaxWeight = 0;
                    for (int i = 0; i < Enemies.Length; i++)
                    {
                        EnemyWeight[i] = 0;
                        // Angle score is 90 minus twice the angle from OBJ2's forward, floored at
                        // 0; 10° gives 70, and 45° or more gives 0.
                        EnemyWeight[i] += Mathf.Max(0, Mathf.FloorToInt(90 - Mathf.Abs(Vector3.Angle(Enemies[i].transform.position - OBJ2.position, OBJ2.forward))*2));
                        // Distance score is MaxDis minus the distance, floored at 0; with MaxDis
                        // 70 and distance 30 it is 40.
                        EnemyWeight[i] += Mathf.Max(0, Mathf.FloorToInt(MaxDis-Mathf.Abs(Vector3.Distance(Enemies[i].transform.position, OBJ2.position))));
                        // The object name picks the random bonus; body-part colliders compare
                        // their owning enemy (tagert) with LastTarget, so every part of a
                        // just-dropped enemy falls to weight 1.
                        switch (Enemies[i].name)
                        {
                            case "Collider_head":
                                EnemyWeight[i] += Random.Range(0, 30);
                                if (PlayerControl.GUNTYPE[PlayerControl.weapon_c] == 3)
                                {
                                    EnemyWeight[i] += Random.Range(0, 30);
                                }
                                if (Enemies[i].GetComponent<ColliderHert>().tagert == LastTarget)
                                {
                                    EnemyWeight[i] = 1;
                                }
                                break;
                            case "Collider_body":
                                EnemyWeight[i] += Random.Range(5, 27);
                                if (PlayerControl.GUNTYPE[PlayerControl.weapon_c] == 3)
                                {
                                    EnemyWeight[i] += Random.Range(0, 50);
                                }
                                if (Enemies[i].GetComponent<ColliderHert>().tagert == LastTarget)
                                {
                                    EnemyWeight[i] = 1;
                                }
                                break;
                            case "Collider_foot":
                                EnemyWeight[i] += Random.Range(0, 15);
                                if (Enemies[i].GetComponent<ColliderHert>().tagert == LastTarget)
                                {
                                    EnemyWeight[i] = 1;
                                }
                                break;
                            case "Collider_hand":
                                EnemyWeight[i] += Random.Range(5, 25);
                                if (Enemies[i].GetComponent<ColliderHert>().tagert == LastTarget)
                                {
                                    EnemyWeight[i] = 1;
                                }
                                break;
                            case "YouTong":
                                EnemyWeight[i] += Random.Range(0, 50);
                                if (Enemies[i] == LastTarget)
                                {
                                    EnemyWeight[i] = 1;
                                }
                                // Props more than 50 units away get weight 0 and cannot be chosen.
                                if (Vector3.Distance(Enemies[i].transform.position, OBJ2.position) > 50)
                                { EnemyWeight[i] = 0 ; }
                                break;
                            case "Trigger":
                                // With gun type 3, triggers and gold pickups are excluded by a
                                // large negative weight.
                                if (PlayerControl.GUNTYPE[PlayerControl.weapon_c] == 3)
                                {
                                    EnemyWeight[i] = -1000 ;
                                }
                                else
                                {
                                    EnemyWeight[i] += Random.Range(0, 20);
                                    if (Enemies[i] == LastTarget)
                                    {
                                        EnemyWeight[i] = 1;
                                    }
                                }
                                if (Vector3.Distance(Enemies[i].transform.position, OBJ2.position) > 50)
                                { EnemyWeight[i] = 0 ; }
                                break;
                            case "AddGold":
                                if (PlayerControl.GUNTYPE[PlayerControl.weapon_c] == 3)
                                {
                                    EnemyWeight[i] = -1000;
                                }
                                else
                                {
                                    EnemyWeight[i] += Random.Range(0, 10);
                                    if (Enemies[i] == LastTarget)
                                    {
                                        EnemyWeight[i] = 1;
                                    }
                                }
                                if (Vector3.Distance(Enemies[i].transform.position, OBJ2.position) > 50)
                                { EnemyWeight[i] = 0 ; }
                                break;
                        }
                        // A candidate wins only if its weight is positive, beats the best so far
                        // and lies inside MaxDis; a weight of 1 from LastTarget can still win when
                        // nothing else scores.
                        if (EnemyWeight[i] > 0 && EnemyWeight[i] > MaxWeight && Vector3.Distance(Enemies[i].transform.position, OBJ2.position) < MaxDis)
                        {
                            MaxWeight = EnemyWeight[i];
                            MyTarget = Enemies[i];
                            // Marks the new target as hit, so the miss counter does not grow until
                            // DidHit becomes false.
                            DidHit = true;
                            AutoFightChache = 0;
                            // MaxDis is reset inside the loop, so later candidates in the same
                            // pass use 70 for both their distance score and the range check.
                            MaxDis = 70f;
                        }
                    }
                }
                else
                {
                    TarPos = MyTarget.transform.position;

                    AutoFightChache += Time.deltaTime;
                    // LastTarget is cleared on every tracking frame, so the exclusion set when a
                    // target is dropped lasts only until a new target is being tracked.
                    LastTarget = null;
                    if (!DidHit)
                    {
                        missCount++;
                        // After six frames with DidHit false the target is dropped; for a body
                        // part, the owning enemy is remembered, so all of its parts are avoided in
                        // the next search.
                        if (missCount > 5)
                        {
                            Debug.Log("未击中！");
                            missCount = 0;
                            if (MyTarget.name == "Collider_head" || MyTarget.name == "Collider_body" || MyTarget.name == "Collider_foot" || MyTarget.name == "Collider_hand")
                            {
                                LastTarget = MyTarget.GetComponent<ColliderHert>().tagert;
                            }
                            else
                            {
                                LastTarget = MyTarget;
                            } 
                            MyTarget = null;
                        }
                    }
                    // A target held for more than 4 seconds is dropped the same way, and MaxDis
                    // goes back to 70.
                    if (AutoFightChache > 4f)
                    {
                        MaxDis = 70f;
                        if (MyTarget.name == "Collider_head" || MyTarget.name == "Collider_body" || MyTarget.name == "Collider_foot" || MyTarget.name == "Collider_hand")
                        {
                            LastTarget = MyTarget.GetComponent<ColliderHert>().tagert;
                        }
                        else
                        {
                            LastTarget = MyTarget;
                        } 
                        MyTarget = null;
                    }
                    //狙击枪锁定动画
                    if (PlayerControl.GUNTYPE[PlayerControl.weapon_c] == 3)
                    {
                        // Fires only when the smoothed angles are within 5° of the target on every
                        // axis, the scope is up and the cooldown has run out; a shot sets a 2.5 s
                        // cooldown.
                        if (Mathf.Abs(cx - tx) < 5f && Mathf.Abs(cy - ty) < 5f && Mathf.Abs(cz - tz) < 5f && SniperChache <= 0 && PlayerControl.isaimat)
                        {
                            PlayerObj.SendMessage("DoFire");
                            SniperChache = 2.5f;
                        }
                        // Raises the scope while shooting without aiming, then holds fire for 1 s.
                        if (!PlayerControl.isaimat && PlayerControl.ishooting)
                        {
                            PlayerObj.SendMessage("AimAt");
                            SniperChache = 1f;
                        }
                        if (SniperChache >= 0)
                        {
                            SniperChache -= Time.deltaTime;
                        }
                    }
                }
            }
            else
            {
                TarPos = CenterPoint.transform.position;
            }
        }
        // Releasing the left mouse button hides the drag cursor.
        if (Input.GetMouseButtonUp(0))
        {
            cuser.gameObject.SetActive(false);
        }
        // cx, cy and cz are the smoothed angles written to OBJ2; they start at zero rather than at
        // OBJ2's own rotation.
        if (AutoFight && MessionControl.hadstart == true)
        {
            TargetAngles = Quaternion.LookRotation(TarPos - OBJ2.position);
            tx = TargetAngles.eulerAngles.x; ty = TargetAngles.eulerAngles.y; tz = TargetAngles.eulerAngles.z;
            // Each target angle is shifted by 360 so it lies within 180° of the current angle,
            // making the camera take the short way: cy 350 with ty 10 gives ty 370, a 20° turn.
            if (tx - cx > 180)
            {
                tx -= 360;
            }
            if (tx - cx < -180)
            {
                tx += 360;
            }
            if (ty - cy > 180)
            {
                ty -= 360;
            }
            if (ty - cy < -180)
            {
                ty += 360;
            }
            if (tz - cz > 180)
            {
                tz -=360;
            }
            if (tz - cz < -180)
            {
                tz += 360;
            }
            // A second pass is needed because cx, cy and cz are never wrapped and can drift past
            // 360; cy 700 with ty 10 needs two +360 shifts to reach 730.
            if (tx - cx > 180)
            {
                tx -= 360;
            }
            if (tx - cx < -180)
            {
                tx += 360;
            }
            if (ty - cy > 180)
            {
                ty -= 360;
            }
            if (ty - cy < -180)
            {
                ty += 360;
            }
            if (tz - cz > 180)
            {
                tz -= 360;
            }
            if (tz - cz < -180)
            {
                tz += 360;
            }
            // The step is 8 times the remaining gap per second, with a floor of 20°/s; a gap of 30
            // at deltaTime 0.02 turns 4.8°, and small gaps still close at 20°/s.
            if (cx < tx)
            {
                cx += Mathf.Max(Mathf.Abs(tx - cx) * 8f*Time.deltaTime, 20f * Time.deltaTime);
            }
            if (cx > tx)
            {
                cx -= Mathf.Max(Mathf.Abs(tx - cx) * 8f*Time.deltaTime, 20f * Time.deltaTime);
            }
            if (cy < ty)
            {
                cy += Mathf.Max(Mathf.Abs(ty - cy) * 8f*Time.deltaTime, 20f * Time.deltaTime);
            }
            if (cy > ty)
            {
                cy -= Mathf.Max(Mathf.Abs(ty - cy) * 8f*Time.deltaTime, 20f * Time.deltaTime);
            }
            // Roll moves at a fixed 20°/s.
            if (cz < tz)
            {
                cz += 20f * Time.deltaTime;
            }
            if (cz > tz)
            {
                cz -= 20f * Time.deltaTime;
            }
            // While moving to the next point, the target angles are applied directly with no
            // smoothing.
            if (MessionControl.gonextpoint)
            {
                OBJ2.eulerAngles = new Vector3(tx, ty, tz);
            }
            else
            {

                OBJ2.eulerAngles = new Vector3(cx, cy, cz);
            }
        }
    }
    /// <summary>
    /// Shared hit flag: ColliderHert.BeHert sets it, and choosing a new target sets it too;
    /// tracking counts misses while it is false.
    /// </summary>
    public static bool DidHit;
    void OnPress()
    { 
    }
    void OnClick()
    {
        // A click hides the drag cursor.
        cuser.gameObject.SetActive(false);
    }
}
