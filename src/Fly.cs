/*
 * Drives a drone that hops between FlyPath trigger objects, locks onto the first active Enemy it
 * touches and damages it on a cooldown. After 20 seconds it climbs away and destroys itself.
 * Update animates a marker disc that faces the camera, eases the turret toward the target angles
 * and counts down the timers. Both trigger callbacks go through FlyMe, which picks new path points
 * and targets. The damage value comes from skill entry 3 at start.
 */
using UnityEngine;
using System.Collections;

public class Fly : MonoBehaviour {

    public Transform DroneMark;
    public Transform Bone_Main_turn;
    public Transform TurnObj;//用来辅助计算角度的空物件
    public Transform TurnPart;//指向部件
    public Transform FireObj;
    public ParticleSystem OpenFire;
    public GameObject Blood;
    GameObject FlyTarget;
    GameObject FireTarget;
    bool TargetLock;
    float FireChache;
    Vector3 OldPos;
    GameObject LastOne;
    float tx, nx;//x轴角度当前与目标
    float ty, ny;
    float tz, nz;
    float idleChache;
    bool backingBase;//是否返回母机，销毁本机
    bool DroneFlash;//动态光
    int damage=40;
    float flyProcess = 1f;//飞的过程
    float Speed = 1f;
    float FlashT = 1f;

	void Start () {
        damage = SkillList.SkillsDic[3].dps;
        StartCoroutine("CallBack");
	}

    IEnumerator CallBack()
    {
        yield return new WaitForSeconds(20);
        backingBase = true;
    }
	void Update () {
        //让发光盘一直对着摄影机
        DroneMark.LookAt(Camera.main.transform);
        // Places the disc just below the main bone each frame, so it follows the model as it
        // moves.
        DroneMark.transform.localPosition = new Vector3(Bone_Main_turn.localPosition.x, Bone_Main_turn.localPosition.y - 0.65f, Bone_Main_turn.localPosition.z-0.012f);
        //动态光
        if(!DroneFlash)
        {
            // FlashT swings between about -1 and 3 at 10 units per second, and is used as the
            // alpha of the disc colour below.
            if (FlashT > -1)
            {
                FlashT -= 10f * Time.deltaTime;
            }
            else
            {
                DroneFlash = true;
            }
        }
        else
        {
            if (FlashT < 3)
            {
                FlashT += 10f * Time.deltaTime;
            }
            else
            {
                DroneFlash = false;
            }
            
        }
        DroneMark.renderer.material.SetColor("_Color",new Color(0.1f,1,0,FlashT));
        //发光盘的视觉直径,可以缩放发光盘
        float tempV = (Mathf.Abs(transform.position.x - Camera.main.transform.position.x) + Mathf.Abs(transform.position.z - Camera.main.transform.position.z))/35;
        DroneMark.transform.localScale = new Vector3(tempV, tempV, tempV);
        //飞机的移动
        if (flyProcess < 1f && FlyTarget != null && !backingBase)
        {
            // Speed starts at 1, so the first hop takes about one second. Below, it only decays
            // toward 0.5 and never rises again.
            flyProcess += Speed * Time.deltaTime;
            transform.position = Vector3.Slerp(OldPos, FlyTarget.transform.position, flyProcess);
        }
        //返回母机销毁本机
        if (backingBase)
        {
            // While returning, the drone drops its target and rises 20 units per second until y
            // reaches 40, then destroys itself.
            if (transform.position.y < 40)
            {
                FireTarget = null;
                transform.position = new Vector3(transform.position.x,transform.position.y+20*Time.deltaTime,transform.position.z);
            }
            else
            {
                Destroy(gameObject);
            }
        }
        //飞行速度的限制
        if (Speed > 0.5)
        {
            Speed -= 0.5f * Time.deltaTime;
        }
        //检测开火
        if(FireTarget!=null&& FireTarget.gameObject.activeSelf)
        {
            FireObj.gameObject.SetActive(true);
            if (!OpenFire.isPlaying)
            {
                OpenFire.Play();
            }
            // TurnObj only supplies the target angles. TurnPart is the object that is actually
            // rotated, with smoothing below.
            TurnObj.LookAt(FireTarget.transform.position);//让转向用的空物件看向目标
            tx = TurnObj.transform.eulerAngles.x;
            ty = TurnObj.transform.eulerAngles.y;
            tz = TurnObj.transform.eulerAngles.z;
        }
        else
        {
            // Losing the target clears the lock, so the next Enemy contact in FlyMe can become the
            // new target.
            TargetLock = false;
            FireObj.gameObject.SetActive(false);
            OpenFire.Stop();
        }

        //无目标的时候回正
        if (idleChache > 3)
        {
            // idleChache is reset every frame while locked, so after 3 seconds without a lock the
            // turret eases back to zero angles.
            tx = 0;
            ty = 0;
            tz = 0;
        }


        // Wraps each target angle to within 180 degrees of the current one, so the turret turns
        // the short way. For current 350 and target 10 the difference is -340, so the target
        // becomes 370 and the turn is +20.
        if (tx - nx > 180)
        {
            tx -= 360;
        }
        if (tx - nx < -180)
        {
            tx += 360;
        }
        if (ty - ny > 180)
        {
            ty -= 360;
        }
        if (ty - ny < -180)
        {
            ty += 360;
        }
        if (tz - nz > 180)
        {
            tz -= 360;
        }
        if (tz - nz < -180)
        {
            tz += 360;
        }
        //转向
        if (nx < tx - 2)
        {
            // Each frame closes 20% of the remaining gap, with a 2-degree dead band. The step is
            // per frame and not scaled by deltaTime.
            nx += Mathf.Abs(nx - tx) * 0.2f;
        }
        if (nx > tx + 2)
        {
            nx -= Mathf.Abs(nx - tx) * 0.2f;
        }
        //y
        if (ny < ty - 2)
        {
            ny += Mathf.Abs(ny - ty) * 0.2f;
        }
        if (ny > ty + 2)
        {
            ny -= Mathf.Abs(ny - ty) * 0.2f;
        }
        //z
        if (nz < tz - 2)
        {
            nz += Mathf.Abs(nz - tz) * 0.2f;
        }
        if (nz > tz + 2)
        {
            nz -= Mathf.Abs(nz - tz) * 0.2f;
        }
        TurnPart.transform.eulerAngles = new Vector3(nx, ny, nz);
        idleChache +=1*Time.deltaTime;
        if (TargetLock)
        {
            idleChache = 0;
        }
        

        if (FireChache > 0)
        {
            // FireChache is set to 1 after a shot and falls by 4 per second, which allows at most
            // one hit every 0.25 seconds.
            FireChache -= 4 * Time.deltaTime;
        }
	}

    void FlyMe(Collider hit)
    {
        // A new path point is taken only after the previous hop has finished. It is never the
        // current or the previous point, so the drone does not bounce straight back.
        if (flyProcess >=1&&(hit.tag == "FlyPath" && hit.gameObject != FlyTarget &&
            hit.gameObject != LastOne && !backingBase))
        {
            LastOne = FlyTarget;
            FlyTarget = hit.gameObject;
            OldPos = transform.position;
            flyProcess = 0;
        }
        
        if (hit.tag == "Enemy" && hit.gameObject.activeSelf)
        {
            // The first Enemy contact only sets the lock. Damage comes on later Enter or Stay
            // calls, only to the locked target and only once the cooldown has run out.
            if (TargetLock)
            {
                if (hit.gameObject == FireTarget && FireChache <= 0)
                {
                    hit.SendMessage("BeHert", damage);
                    Instantiate(Blood, hit.transform.position, Quaternion.identity);
                    FireChache = 1f;
                }
            }
            else
            {
                FireTarget = hit.gameObject;
                TargetLock = true;
                
            }
        }
    }

    /// <summary>
    /// Stay calls let hops and shots continue while the drone sits inside a trigger, not only at
    /// the moment of entry.
    /// </summary>
    void OnTriggerStay(Collider hit)
    {
        FlyMe(hit);
    }
    void OnTriggerEnter(Collider hit)
    {
        FlyMe(hit);
    }
}
