/*
 * Runs the player's two-gun weapon loop and health bar in a Unity scene. Static two-element arrays
 * hold the stats of the equipped guns by slot: index 0 and index 1. Awake reads them, so they must
 * be filled before it runs; Awake then starts ChangeTo to spawn a gun model. Shots go from CanShot
 * or Shoot into DoFire. DoFire spends ammo, raycasts from the camera and passes enemy hits to
 * Blood, which sends BeHert. Damage comes in through OnHert as an "amount_kind" string, and
 * FixedUpdate drains health over time after "juice" hits. The ischange flag and the kongzhi
 * colliders, which On_Off_but switches, block input while a gun is swapped, reloaded or zoomed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerControl : MonoBehaviour {
    /// <summary>
    /// Only Update reads this: at 1 or above the crosshair is moved to ZhunXinPos each frame, and
    /// below 1 it is left where it is.
    /// </summary>
    public static float FireRange = 5;
    /// <summary>
    /// Per-slot damage, where index 0 and 1 match weapon_c. Each shot sends nowhert *
    /// Skills.DamageEnhance through BeHert, and the HUD shows that value times 50.
    /// </summary>
    public static int[] HERT = new int[2];
    public static int[] MOLDLEID = new int[2];
    /// <summary>
    /// Magazine size per slot. RealodOver refills nowbullet to it, the HUD shows
    /// "nowbullet/BULLET", and the super-bullet pool is sized from it on every swap.
    /// </summary>
    public static int[] BULLET = new int[2];
    /// <summary>
    /// Zoom per slot. Update lerps the field of view toward 60 - nowbeishu while aimed, so a value
    /// of 10 gives 50 degrees.
    /// </summary>
    public static int[] BEISHU = new int[2];
    public static float[] WENDING = new float[2];//改瞬间变化的误差
    public static int[] SHIJIAN = new int[2];
    public static int[] GUNID = new int[2];
    /// <summary>
    /// Gun type per slot. Type 1 plays the Multiple_Shot animations, type 2 fires ten spread rays,
    /// and type 3 is scoped: it aims at screen centre, reaches 300 units and is never fired through
    /// CanShot.
    /// </summary>
    public static int[] GUNTYPE = new int[2];
    /// <summary>
    /// Written every FixedUpdate from RangeAim.ifAimed unless MessionControl.gonextpoint is set, so
    /// values set elsewhere last only until the next physics step.
    /// </summary>
    public static bool ishooting = false;
    public static bool isaimat = false;
    public static int weapon_c;//0main ,1 sub;
    public AudioClip[] audios;
    public UILabel BaotouNum;
    public GameObject BaotouSize;
    public Animation HpBar;
    public UILabel BulletShow;
    public MainMenu _main;
    public GameObject close;
    public UISprite AutoAim;
    public UILabel AutoAimLabel;
    public Transform[] shoulei;
    public GameObject[] huanqiangobj;
    public GameObject FireTarget;
    public GameObject BuyLife;
    public Animation headAni;
    public GameObject FireCollider;
    public Transform ZhunXin_All;
    public ParticleSystem BaoBlood;
    public GameObject fire_boom;
    public Transform blood;
    public GameObject majintou;
    public Camera Mycamera;
    public TweenScale zhunxin;
    public Transform animations;
    public BulletShow bls;
    public BulletShow superBullet;
    private Vector3 ZhunXinPos;
    private float mt = 0;
    /// <summary>
    /// Set when the magazine empties while zoomed, so that RealodOver zooms back in after the
    /// refill.
    /// </summary>
    private bool aimat_back = false;
    public AudioSource _audio;
    /// <summary>
    /// The enemy hit by the latest ray. DoFire sets it just before it calls Blood, which reads it.
    /// </summary>
    GameObject hiter;
    Vector3 hitpoint;
    /// <summary>
    /// Crosshair pulse: DoFire sets the count to 5, and FixedUpdate stops the scale tween once it
    /// reaches 0.
    /// </summary>
    int zhunxin_cunt = 0;
    bool fangda = false;
    UISprite zhunxincolor;
    [HideInInspector]
    public int OldLife = 0;
    public Transform weapon_point;
    public UITexture hongping;
    public Transform juice_show;
    public  Transform blood_show;
    public UISprite xuetiao;
    public UILabel xuetiaol;
    public GameObject zhunxinJJ;
    public UITexture gunTexture;
    public UILabel gunmess;
    public int LIFE = 200;
    public int nowhert;

    public int nowbullet = 0;
    /// <summary>
    /// A separate ammo pool that is spent before nowbullet while the superBullet display is active.
    /// Every swap resets it to the new gun's magazine size.
    /// </summary>
    public int superbullet = 0;
    public int superbulletMax = 0;
    public int nowbeishu = 0;
    /// <summary>
    /// Holds the round count of the slot not in hand; ChangeTo stores into it and loads from it
    /// when switching.
    /// </summary>
    public int[] savebullet = new int[2];
    private float nowwending = 0;
    private int nowgunId;
    private int nowgunMID;
    bool firstdo = true;
    RaycastHit hit;
    public GameObject juji;
    public CameraControl tochcontrol;
    public Collider[] kongzhi;
    /// <summary>
    /// True from the start of a swap or reload coroutine until On_Off_but(true). While it is true,
    /// CanShot will not fire.
    /// </summary>
    private bool ischange = false;
    public GameObject[] miaozhun;
    public GameObject[] fireobj;
    public Rigidbody Grenable;
    public Texture2D[] textures;
    public Transform baotou;
    LineRenderer line;
    WeaponVoice weapon;
    public UITexture hertT;
    /// <summary>
    /// Drain rate of the latest juice hit. FixedUpdate removes JuiceHurt * 0.12 health per second
    /// while HpBar plays.
    /// </summary>
    float JuiceHurt = 0;
    /// <summary>
    /// Float copy of LIFE, so that drain smaller than one point per step builds up instead of being
    /// truncated away.
    /// </summary>
    float tempLife = 0;
    public ParticleSystem bloodpart;
    [HideInInspector]
    public bool canbuylife = true;
    private Vector3 nopoint;
    /// <summary>
    /// The earliest Time.time at which CanShot may fire again: each shot moves it shootrate seconds
    /// ahead.
    /// </summary>
    private float nextshoot = 0;
    public float shootrate = 0.15f;
    Vector3 fire_point;
    /// <summary>
    /// True while a grenade is being thrown; it blocks DoFire's ammo and ray logic and also blocks
    /// AimAt.
    /// </summary>
    private bool isshoulei = false;
    public GameObject shootpart;
    private GameObject spart;
    void ButtonAction(int bt_num)
    {

    }
    void Awake()
    {
        Debug.Log("主：" + GUNID[0] + "    副：" + GUNID[1] + "  主稳定性  " + WENDING[0] + "  副稳定性   " + WENDING[1]);
        // A secondary gun's magazine is stored as full before anything is spawned.
        if (GUNID[1] != 0)
        {
            savebullet[1] = BULLET[1];
        }
        // With a primary present, nowbullet holds the count that ChangeTo will save into
        // savebullet[1]. ChangeTo then loads savebullet[0], so the primary starts with BULLET[0]
        // rounds.
        if (GUNID[0] != 0)
        {
            nowbullet = BULLET[1];
            savebullet[0] = BULLET[0];
            nowgunId = GUNID[0];
            nowgunMID = GUNTYPE[0];
            nowwending = WENDING[0];
        }
        else
        {
            // Without a primary, ChangeTo's fallback stores this value in savebullet[0] and loads
            // savebullet[1] for the secondary.
            nowbullet = BULLET[0];
            nowgunId = GUNID[1];
            nowgunMID = GUNTYPE[1];
            nowwending = WENDING[1];
        }
        superbulletMax = nowbullet;
        superbullet = superbulletMax;
        // ChangeTo switches to the other slot, so starting at 1 makes the first spawn land on slot
        // 0 when a primary exists. It stays on slot 1 when GUNID[0] is 0.
        weapon_c = 1;
        LIFE = UserBo.ub.userMaxHp;//提高玩家血量上限
        // A destroyed Unity object compares equal to null, so ChangeTo's later null check skips
        // this placeholder model.
        Destroy(animations.gameObject);
        StartCoroutine(ChangeTo());
        // Captured after LIFE is raised, so the current maximum health becomes 100% on the bar.
        OldLife = LIFE;
        xuetiao.fillAmount = 1;
        line = GetComponent<LineRenderer>();
        zhunxincolor = zhunxin.GetComponent<UISprite>();
        if (UserGuns.zhushouID == 0 || UserGuns.fushouID == 0)
        {
            //如果主副没手枪的话
            huanqiangobj[0].SetActive(false);
            huanqiangobj[1].SetActive(false);
        }
    }
    void AddLife(int HowMuch)
    {
        // Healing is capped at the missing health: with OldLife 200, LIFE 150 and HowMuch 80, only
        // 50 is added, giving 200.
        LIFE += Mathf.Min(HowMuch, OldLife - LIFE);
        xuetiao.fillAmount = LIFE / (OldLife * 1.0f);
        // Bar colour blends from red at empty to green at full, using the fill fraction.
        xuetiao.color = Color.Lerp(new Color(1, 0.1f, 0.1f, 1), new Color(0.5f, 1, 0.3f, 1), xuetiao.fillAmount);
        xuetiaol.text = ((LIFE / (OldLife * 1.0f)) * 100).ToString() + "%";
    }

    void Shoot()
    {
        // Calls DoFire directly, skipping CanShot's checks on fire rate, ammo, ischange and gun
        // type; FireTarget must already be set.
        DoFire();
    }

    void ShootCancel()
    {
        // FixedUpdate may set this back to true on the next step while RangeAim still reports a
        // target.
        ishooting = false;
    }
    public void CanShot(GameObject myTarget)
    {
        // Fires only when the player has a target and is not swapping or reloading, the gun is not
        // type 3, the rate timer has passed and ammo is left.
        if (ishooting && !ischange)
        {
            if (nowgunMID != 3)
            {
                if (Time.time > nextshoot && nowbullet > 0)
                {
                    nextshoot = Time.time + shootrate;
                    FireTarget = myTarget;

                    DoFire();
                }
            }
        }
        else
        {
            // When no shot is allowed, the looping Multiple_Shot animation is stopped.
            fire_point = new Vector3(0.5f, 0.5f, 0);
            if (animations != null)
            {
                animations.animation.Stop("Multiple_Shot");
            }
        }
    }
    void FixedUpdate()
    {
        // Juice drain runs only while the HpBar animation plays, which OnHert starts for "juice"
        // hits.
        if (HpBar.isPlaying && LIFE > 0)
        {
            // Re-syncs the accumulator when LIFE changed elsewhere, for example from a new hit.
            // Example: JuiceHurt 20 gives 2.4 points per second, about one point every 21 steps at
            // a 0.02 s step.
            if (LIFE != Mathf.FloorToInt(tempLife)) tempLife = LIFE;
            tempLife -= JuiceHurt * 0.12f * Time.deltaTime;
            LIFE = Mathf.FloorToInt(tempLife);
            if (LIFE < 0) LIFE = 0;
            xuetiao.fillAmount = LIFE / (OldLife * 1.0f);
            xuetiaol.text = ((LIFE / (OldLife * 1.0f)) * 100).ToString() + "%";
            MessionControl.use_life = (int)(xuetiao.fillAmount * 100);
        }
        // Counts down the 5 steps set by DoFire, then plays the crosshair tween back.
        if (fangda)
        {
            zhunxin_cunt--;
            if (zhunxin_cunt <= 0)
            {
                zhunxin.Play(false);
                fangda = false;
            }
        }
        if (MessionControl.hadstart)
        {
            if (nowgunMID != 3)
            {
                ZhunXin_All.gameObject.SetActive(true);
            }
            else
            {
                ZhunXin_All.gameObject.SetActive(false);
            }
        }
        // Sets the crosshair sprite and the firing state from RangeAim on each physics step.
        if (!MessionControl.gonextpoint)
        {
            if (RangeAim.ifAimed > 0)
            {
                ishooting = true;
                zhunxincolor.spriteName = "瞄准红";
            }
            else
            {
                zhunxincolor.spriteName = "未瞄准";
                ishooting = false;
            }
        }
        // The red overlay appears below half health: with OldLife 200, LIFE 50 gives 150/300 =
        // 0.5, and 0 health gives about 0.67.
        if (LIFE < OldLife / 2)
        {
            hongping.alpha = (OldLife - LIFE) / (OldLife * 1.5f);
        }
        else {
            hongping.alpha = 0;
        }
        if (hertT.alpha > 0)
        {
            // The hurt texture fades out at 1 alpha per second.
            hertT.alpha = Mathf.MoveTowards(hertT.alpha, 0, Time.deltaTime * 1);
        }
    }
    void Blood()
    {
        // A hit counts as a headshot if the collider is named "Collider_head" or if the
        // Skills.ifBaoTou skill is on.
        if (hiter.name == "Collider_head" || Skills.ifBaoTou)
        {
            headAni.enabled = true;
            headAni.Play();
            BaoZouControl.GetLuQi(true);
            if (BaoZouControl.addbeishu > 1)
            {
                // Combo badge size grows 0.06 per step from 0.5: combo 5 gives 0.8, and the 1.3
                // cap is reached from combo 14.
                float ss = 0.5f + BaoZouControl.addbeishu * 0.06f;
                if (ss > 1.3f) ss = 1.3f;
                BaotouSize.transform.localScale = new Vector3(ss, ss, ss);
                BaotouNum.text = BaoZouControl.addbeishu.ToString();
                // Turned off and on so that its enable-time behaviour runs again for each
                // headshot.
                baotou.gameObject.SetActive(false);
                baotou.gameObject.SetActive(true);
            }
            // Picks the headshot sound by combo level: below 2, 2, 3, and 4 or more.
            if (BaoZouControl.addbeishu < 2)
            {
                _audio.clip = audios[3];
            }
            else if (BaoZouControl.addbeishu < 3)
            {
                _audio.clip = audios[4];
            }
            else if (BaoZouControl.addbeishu < 4)
            {
                _audio.clip = audios[7];
            }
            else
            {
                _audio.clip = audios[8];
            }
            _audio.Play();
            // Blood burst only for targets closer than 15 units, measured as the sum of the x and
            // z distances.
            if (Mathf.Abs(hiter.transform.position.x - transform.position.x) +
                Mathf.Abs(hiter.transform.position.z - transform.position.z) < 15)
            {
                BaoBlood.Play();
            }
        }
        else
        {
            BaoZouControl.GetLuQi(false);
            // Integer Random.Range excludes its upper bound, so body hits play clip 5 or 6.
            _audio.clip = audios[Random.Range(5, 7)];
            _audio.Play();
        }
        // Damage is sent for head and body hits alike, scaled by the skill multiplier.
        hiter.SendMessage("BeHert", nowhert * Skills.DamageEnhance);
    }
    void ChangeWeapon()
    {
        // Input is switched off first; ChangeTo turns it back on after the new model is in place.
        On_Off_but(false);
        animations.animation.Play("Hide");
        StartCoroutine(ChangeTo());
    }

    void OnEnable()
    {
        // Refills the magazine when the component is enabled with it empty.
        if (nowbullet <= 0)
        {
            RealodOver();
        }
        // If the object was disabled during a throw, the grenade arm is hidden and the gun is
        // shown again.
        if (isshoulei)
        {
            shoulei[0].parent.gameObject.SetActive(false);
            animations.gameObject.SetActive(true);
            isshoulei = false;

        }
    }
    void SuperActive()
    {
        // Refills the super-bullet pool to the size set at the last swap and updates its display.
        superbullet = superbulletMax;
        superBullet.ReActive(superbullet);
        Debug.Log("Active:" + superbullet);
    }

    void StartReload()
    {
        On_Off_but(false);
        animations.animation.Play("Hide");
        // Started by name, so StopCoroutine("ReloadWeapon") can stop it.
        StartCoroutine("ReloadWeapon");
    }

    /// <summary>
    /// Rebuilds the gun in hand, going by the weapon_c switch. When weapon_c is 0 it reloads slot 0
    /// and keeps the current ammo in savebullet[0]. Any other value selects slot 1.
    /// </summary>
    IEnumerator ReloadWeapon()
    {
        ischange = true;
        // Zooming out before the swap; clearing aimat_back keeps RealodOver from zooming back in.
        if (isaimat)
        {
            aimat_back = false;
            AimAt();
        }
        // Gives the Hide animation time to play before the model is replaced.
        yield return new WaitForSeconds(0.5f);
        GameObject Clone = null;
        switch (weapon_c)
        {
            case 0:
                // Storing and reloading the same element leaves nowbullet unchanged, so the
                // current round count carries over.
                savebullet[0] = nowbullet;
                nowbullet = savebullet[0];
                nowhert = HERT[0];
                nowbeishu = BEISHU[0];
                nowwending = WENDING[0];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[0]))as GameObject;
                    // Picture key is the gun id followed by its star level; for id 12 at level 3
                    // it is "123". Unlike ChangeTo, there is no fallback to level 1 here.
                    string gunlvl0 = GUNID[0] + "" + ConfigOfGunBase.UserGunType[GUNID[0]].starLevel;
                    gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl0].picId) as Texture2D;
                nowgunId = GUNID[0];
                nowgunMID = GUNTYPE[0];
                weapon_c = 0;
                superbulletMax = BULLET[0];
                superbullet = superbulletMax;
                break;
            default:
                savebullet[1] = nowbullet;
                nowbullet = savebullet[1];
                nowhert = HERT[1];
                nowbeishu = BEISHU[1];
                nowwending = WENDING[1];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[1]))as GameObject;
                string gunlvl1 = GUNID[1] + "" + ConfigOfGunBase.UserGunType[GUNID[1]].starLevel;
                gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl1].picId) as Texture2D;
                nowgunId = GUNID[1];
                nowgunMID = GUNTYPE[1];
                weapon_c = 1;
                superbulletMax = BULLET[1];
                superbullet = superbulletMax;
                break;
        }
        if (animations != null)
        {
            Destroy(animations.gameObject);
        }
        // The new model is parented to the weapon mount and its local position, rotation and scale
        // are reset, so it sits exactly on the mount.
        Clone.transform.parent = weapon_point;
        Clone.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Clone.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
        Clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        weapon = Clone.GetComponent<WeaponVoice>();
        // Gives the model's WeaponVoice a link back to this component; DoFire later reads its
        // firehuo transform for the muzzle effect.
        weapon.player = this;
        gunmess.text = "" + nowhert * Skills.DamageEnhance * 50;
        animations = Clone.transform;
        // An empty gun starts its reload animation at once and leaves input off; otherwise input
        // returns after one more second.
        if (nowbullet <= 0)
        {
            animations.SendMessage("HuanDanJia");
        }
        else {
            yield return new WaitForSeconds(1.0f);
            On_Off_but(true);
        }
        bls.ReActive(nowbullet);
        if (weapon_c == 0)
        {
            BulletShow.text = nowbullet + "/" + BULLET[0];
        }
        else {
            BulletShow.text = nowbullet + "/" + BULLET[1];
        }
        // The count turns red below 2 rounds.
        if (nowbullet < 2)
        {
            BulletShow.color = Color.red;
        }
        else {
            BulletShow.color = Color.white;
        }
        // Type 3 shows the scope objects and its own crosshair in place of the normal one.
        if (nowgunMID == 3)
        {
            fireobj[0].SetActive(true);
            fireobj[1].SetActive(true);
            miaozhun[0].SetActive(true);
            miaozhun[1].SetActive(true);
            ZhunXin_All.gameObject.SetActive(false);
            zhunxinJJ.SetActive(true);
        }
        else {
            fireobj[0].SetActive(false);
            fireobj[1].SetActive(false);
            miaozhun[0].SetActive(false);
            miaozhun[1].SetActive(false);
            ZhunXin_All.gameObject.SetActive(true);
            zhunxinJJ.SetActive(false);
        }
    }
    IEnumerator ChangeTo()
    {
        ischange = true;
        if (isaimat)
        {
            aimat_back = false;
            AimAt();
        }
        yield return new WaitForSeconds(0.5f);
        GameObject Clone = null;
        // Switches to the other slot when it holds a gun (id not 0); otherwise it re-equips the
        // same slot and loads its saved count.
        if (weapon_c == 0)
        {
            if (GUNID[1] != 0)  //副枪不等于0           
            {
                savebullet[0] = nowbullet;
                nowbullet = savebullet[1];
                nowhert = HERT[1];
                nowbeishu = BEISHU[1];
                nowwending = WENDING[1];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[1]))as GameObject;
                    string gunlvl2 = "";
                    if (ConfigOfGunBase.UserGunType.ContainsKey(GUNID[1]))
                    {
                        gunlvl2 = GUNID[1] + "" + ConfigOfGunBase.UserGunType[GUNID[1]].starLevel;
                    }
                    else {
                        // A gun missing from UserGunType falls back to star level 1 for its
                        // picture key.
                        gunlvl2 = GUNID[1] + "1";
                    }
                    gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl2].picId) as Texture2D;
                nowgunId = GUNID[1];
                nowgunMID = GUNTYPE[1];
                weapon_c = 1;
                superbulletMax = BULLET[1];
                superbullet = superbulletMax;
            }
            else {
                savebullet[1] = nowbullet;
                nowbullet = savebullet[0];
                nowhert = HERT[0];
                nowbeishu = BEISHU[0];
                nowwending = WENDING[0];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[0]))as GameObject;
                    string gunlvl2 = "";
                    if (ConfigOfGunBase.UserGunType.ContainsKey(GUNID[0]))
                    {
                        gunlvl2 = GUNID[0] + "" + ConfigOfGunBase.UserGunType[GUNID[0]].starLevel;
                    }
                    else {
                        gunlvl2 = GUNID[0] + "1";
                    }
                    gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl2].picId) as Texture2D;
                nowgunId = GUNID[0];
                nowgunMID = GUNTYPE[0];
                weapon_c = 0;
                superbulletMax = BULLET[0];
                superbullet = superbulletMax;
            }
        }
        else {//weapon_c=1
            if (GUNID[0] != 0)
            {
                savebullet[1] = nowbullet;
                nowbullet = savebullet[0];
                nowhert = HERT[0];
                nowwending = WENDING[0];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[0]))as GameObject;
                    string gunlvl2 = "";
                    if (ConfigOfGunBase.UserGunType.ContainsKey(GUNID[0]))
                    {
                        gunlvl2 = GUNID[0] + "" + ConfigOfGunBase.UserGunType[GUNID[0]].starLevel;
                    }
                    else {
                        gunlvl2 = GUNID[0] + "1";
                    }
                    gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl2].picId) as Texture2D;
                nowgunId = GUNID[0];
                nowgunMID = GUNTYPE[0];
                // On this path zoom is set by type rather than BEISHU: 45 for scoped guns, which
                // gives a 15 degree view, and 10 for others.
                if (nowgunMID == 3)
                {
                    nowbeishu = 45;
                }
                else {
                    nowbeishu = 10;
                }
                weapon_c = 0;
                superbulletMax = BULLET[0];
                superbullet = superbulletMax;
            }
            else {
                savebullet[0] = nowbullet;
                nowbullet = savebullet[1];
                nowhert = HERT[1];
                nowwending = WENDING[1];
                Clone = Instantiate(Resources.Load("armguns/" + MOLDLEID[1]))as GameObject;
                    string gunlvl = "";
                    if (ConfigOfGunBase.UserGunType.ContainsKey(GUNID[1]))
                    {
                        gunlvl = GUNID[1] + "" + ConfigOfGunBase.UserGunType[GUNID[1]].starLevel;
                    }
                    else {
                        gunlvl = GUNID[1] + "1";
                    }
                    gunTexture.mainTexture = Resources.Load("gunspic/" + GunModleList.GList[gunlvl].picId) as Texture2D;
                nowgunId = GUNID[1];
                nowgunMID = GUNTYPE[1];
                if (nowgunMID == 3)
                {
                    nowbeishu = 45;
                }
                else {
                    nowbeishu = 10;
                }
                weapon_c = 1;
                superbulletMax = BULLET[1];
                superbullet = superbulletMax;
            }
        }
        if (animations != null)
        {
            Destroy(animations.gameObject);
        }
        Clone.transform.parent = weapon_point;
        Clone.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Clone.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
        Clone.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        weapon = Clone.GetComponent<WeaponVoice>();
        weapon.player = this;
        gunmess.text = "" + nowhert * Skills.DamageEnhance * 50;
        animations = Clone.transform;
        if (nowbullet <= 0)
        {
            animations.SendMessage("HuanDanJia");
        }
        else {
            yield return new WaitForSeconds(1.0f);
            On_Off_but(true);
        }
        bls.ReActive(nowbullet);
        if (weapon_c == 0)
        {
            BulletShow.text = nowbullet + "/" + BULLET[0];
        }
        else {
            BulletShow.text = nowbullet + "/" + BULLET[1];
        }
        if (nowbullet < 2)
        {
            BulletShow.color = Color.red;
        }
        else {
            BulletShow.color = Color.white;
        }
        // Unlike ReloadWeapon, this leaves ZhunXin_All alone; FixedUpdate shows or hides it by
        // type once the mission has started.
        if (nowgunMID == 3)
        {
            fireobj[0].SetActive(true);
            fireobj[1].SetActive(true);
            miaozhun[0].SetActive(true);
            miaozhun[1].SetActive(true);
        }
        else {
            fireobj[0].SetActive(false);
            fireobj[1].SetActive(false);
            miaozhun[0].SetActive(false);
            miaozhun[1].SetActive(false);
        }
    }
    void AimAt()
    {
        // Zoom cannot change during a grenade throw.
        if (!isshoulei)
        {
            if (isaimat)
            {
                // Zooming out doubles move speed, which undoes the halving done in JuJiShow.
                animations.animation.Play("Zoom_Out");
                if (nowgunMID != 3)
                {
                    ZhunXin_All.gameObject.SetActive(true);
                }
                else {
                    zhunxinJJ.SetActive(true);
                }
                isaimat = false;
                if (nowgunMID == 3)
                {
                    tochcontrol.move_speed = tochcontrol.move_speed * 2.0f;//角色移速变正常

                    juji.SetActive(false);
                    animations.SendMessage("On_Off_model", true);
                }
                else {
                    tochcontrol.move_speed = tochcontrol.move_speed * 2.0f;
                }
            }
            else
            {
                // Zooming in disables input; JuJiShow turns it back on after 0.4 s.
                On_Off_but(false);
                if (nowgunMID != 3)
                {
                    ZhunXin_All.gameObject.SetActive(false);
                }
                else {
                    zhunxinJJ.SetActive(false);
                }
                animations.animation.Play("Zoom_In");
                isaimat = true;
                StartCoroutine(JuJiShow());
            }
        }
    }

    IEnumerator JuJiShow()
    {
        // Waits for the Zoom_In animation before slowing the player and, for scoped guns, swapping
        // to the scope overlay.
        yield return new WaitForSeconds(0.4f);
        if (nowgunMID == 3)
        {
            tochcontrol.move_speed = tochcontrol.move_speed / 2.0f;//角色移速变慢

            juji.SetActive(true);
            animations.SendMessage("On_Off_model", false);
            // Slows the camera animation while the scope is up.
            Mycamera.animation["camera"].speed = 0.2f;
        }
        else {
            tochcontrol.move_speed = tochcontrol.move_speed / 2.0f;
        }
        On_Off_but(true);
    }
    void OnHert(string str)
    {
        // During BaoZou no health is lost; each hit takes 20 from BaoZouControl.cuntadd instead.
        if (BaoZouControl.isBaozou == false)
        {
            if (LIFE > 0)
            {
                // Input looks like "15_zhua": amount, underscore, kind. Without an underscore
                // parses[1] is out of range, and a non-numeric amount makes int.Parse throw.
                string[] parses = str.Split('_');
                int aa = int.Parse(parses[0]);
                LIFE -= aa;
                if (LIFE < 0) LIFE = 0;
                xuetiao.fillAmount = LIFE / (OldLife * 1.0f);

                // Juice hits keep the bar colour unchanged.
                if (parses[1] != "juice")
                {
                    xuetiao.color = Color.Lerp(new Color(1, 0.1f, 0.1f, 1), new Color(0.5f, 1, 0.3f, 1), xuetiao.fillAmount);
                }
                xuetiaol.text = ((LIFE / (OldLife * 1.0f)) * 100).ToString() + "%";
                MessionControl.use_life = (int)(xuetiao.fillAmount * 100);
                if (parses[1] == "zhua")//爪子
                {
                    blood_show.particleSystem.Play();
                    hertT.mainTexture = textures[Random.Range(0, textures.Length)];
                    hertT.alpha = 1;
                }
                else if (parses[1] == "juice")//浓液
                {
                    // The hit's amount becomes the drain rate; tempLife is re-synced and HpBar
                    // started so FixedUpdate begins draining.
                    JuiceHurt = aa;
                    juice_show.particleSystem.Play();
                    tempLife = LIFE;
                    HpBar.Play();
                }
                else if (parses[1] == "boom")//自爆
                {
                    juice_show.particleSystem.Play();
                }
                else
                {
                    blood_show.particleSystem.Play();
                }
                Mycamera.animation.Play("doudong");
                iPhoneUtils.Vibrate();
                if (canbuylife)
                {
                    // The buy-life prompt shows only while alive and under 10%: with OldLife 200,
                    // that is LIFE 1 to 19.
                    if (LIFE > 0 && LIFE / (OldLife * 1.0f) < 0.1f)
                    {
                        BuyLife.SetActive(true);
                    }
                    else {
                        BuyLife.SetActive(false);
                    }
                }
            }

        }
        else
        {
            BaoZouControl.cuntadd -= 20;
        }
    }
    void Update()
    {
        if (FireRange >= 1)
        {
            // The offset applied here is the one from the previous frame, because it is decayed
            // below.
            ZhunXin_All.transform.localPosition = ZhunXinPos;
        }
        // Each frame moves the crosshair offset 20% closer to zero: 100 px becomes 80, then 64.
        ZhunXinPos = Vector3.Lerp(ZhunXinPos, new Vector3(0, 0, 0), 0.2f);
        if (isaimat)
        {
            // Field of view eases 10% per frame toward 60 minus the zoom, or back to 60.
            Mycamera.fieldOfView = Mathf.Lerp(Mycamera.fieldOfView, 60 - nowbeishu, 0.1f);
        }
        else {
            Mycamera.fieldOfView = Mathf.Lerp(Mycamera.fieldOfView, 60, 0.1f);
        }
        if (Input.GetKeyUp(KeyCode.Escape) && MessionControl.hadstart)
        {
            // Pauses the game and asks to quit, choosing one of two texts by
            // Localization.language; the answer goes to the QuitGame message.
            Time.timeScale = 0;
            if (Localization.language == "中文")
            {
                PopupPanel.Ask(gameObject, "QuitGame", "是否要退出游戏？");
            }
            else {
                PopupPanel.Ask(gameObject, "QuitGame", "Would you want to quit？");
            }
        }
		Mycamera.animation.CrossFadeQueued ("camera");
    }

    void AddBlood()
    {
        // Full heal to OldLife; the pickup is counted in MessionControl.xuebao.
        LIFE = OldLife;
        xuetiao.fillAmount = LIFE / (OldLife * 1.0f);
        xuetiao.color = Color.Lerp(new Color(1, 0.1f, 0.1f, 1), new Color(0.5f, 1, 0.3f, 1), xuetiao.fillAmount);
        xuetiaol.text = ((LIFE / (OldLife * 1.0f)) * 100).ToString() + "%";
        MessionControl.use_life = (int)((xuetiao.fillAmount) * 100);
        MessionControl.xuebao++;
        bloodpart.Play();
    }
    void Shootboom()
    {
        StartCoroutine(ShouLei());
        // Counts each grenade thrown.
        MessionControl.shoulei++;

    }

    IEnumerator ShouLei()
    {
        animations.gameObject.SetActive(false);
        // Shows the throwing arm in place of the gun while isshoulei blocks firing and zoom.
        shoulei[0].parent.gameObject.SetActive(true);
        shoulei[0].animation.Play("lei");
        isshoulei = true;
        yield return new WaitForSeconds(0.5f);
        Rigidbody Clone = Instantiate(Grenable, shoulei[1].position, shoulei[1].rotation)as Rigidbody;
        // The grenade leaves at 20 units per second along the forward axis of shoulei[1].
        Clone.velocity = shoulei[1].TransformDirection(Vector3.forward * 20.0f);
        yield return new WaitForSeconds(0.2f);
        shoulei[0].parent.gameObject.SetActive(false);
        animations.gameObject.SetActive(true);
        isshoulei = false;
        // Ending a throw also refills the magazine and turns input back on through RealodOver.
        RealodOver();
    }
    void ChongGold()
    {
        // Hands the gold request to MainMenu.GoldObj.
        _main.GoldObj();
    }
    private void DoFire()
    {
        Training.DidFired = true;
        CameraControl.DidHit = false;
        Vector3 sceenPos;
        // Scoped guns always shoot through screen centre; other guns aim at FireTarget, which must
        // not be null.
        if (nowgunMID == 3)
        {
            sceenPos = new Vector3(0.5f, 0.5f, 0);
            ZhunXinPos = new Vector3(0, 0, 0);
        }
        else
        {
            sceenPos = Camera.main.WorldToScreenPoint(FireTarget.transform.position);
            // Crosshair offset in pixels from screen centre: a target at (700, 400) on 1280x720
            // gives (60, 40).
            ZhunXinPos = sceenPos - new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
            // Turned into viewport units for the ray: 700/1280 is about 0.547.
            sceenPos = new Vector3(sceenPos.x / Screen.width, sceenPos.y / Screen.height, 0);
        }
        // Nothing fires before the mission starts or during BaoZou.
        if (MessionControl.hadstart == true && BaoZouControl.isBaozou == false)
        {
            if (!isshoulei)
            {
                // The super pool is spent first; Skills.UnlimitedBullets leaves both counters
                // unchanged.
                if (superBullet.gameObject.activeSelf)
                {
                    if (superbullet > 0 && !Skills.UnlimitedBullets)
                    {
                        superbullet--;
                    }
                    // An empty super pool hides its display, so the next shot takes from
                    // nowbullet.
                    if (superbullet <= 0)
                    {
                        superBullet.gameObject.SetActive(false);
                    }
                }
                else if (!Skills.UnlimitedBullets) nowbullet--;
                if (superBullet.gameObject.activeSelf)
                {
                    superBullet.GetAction(superbullet);
                }
                else {
                    bls.GetAction(nowbullet);
                }
                if (weapon_c == 0)
                {
                    BulletShow.text = nowbullet + "/" + BULLET[0];
                }
                else {
                    BulletShow.text = nowbullet + "/" + BULLET[1];
                }
                // Only turns red here; RealodOver and swaps set it back to white.
                if (nowbullet < 2)
                {
                    BulletShow.color = Color.red;
                }
                // Type 2 casts ten rays, each spread up to 0.1 viewport units around the aim. Each
                // one that hits within 60 units counts and calls Blood, so one shot can deal
                // damage up to ten times.
                if (nowgunMID == 2)
                {
                    if (isaimat) {
                        animations.animation.Play("Z_Single_Shot");
                    }
                    else
                    {
                        animations.animation.Play("Single_Shot");
                    }
                    animations.SendMessage("Shoot");
                    for (int i = 0; i < 10; i++)
                    {
                        Ray aimRay = Mycamera.ViewportPointToRay(new Vector3(Random.Range(sceenPos.x - 0.1f, sceenPos.x + 0.1f), Random.Range(sceenPos.y - 0.1f, sceenPos.y + 0.1f), 0));
                        if (Physics.Raycast(aimRay, out hit))
                        {
                            MessionControl.fire_cunt++;

                            float dis = Vector3.Distance(transform.position, hit.point);
                            hitpoint = hit.point;
                            if (dis < 60)
                            {
                                if (hit.transform.tag == "Enemy")
                                {
                                    MessionControl.hadhert++;
                                    hiter = hit.transform.gameObject;
                                    // These named targets get no blood decal but still receive
                                    // damage.
                                    if (hit.transform.name != "YouTong(Clone)" && hit.transform.name != "Trigger" && hit.transform.name != "AddGold")
                                    {
                                        Instantiate(blood, hitpoint, Quaternion.identity);
                                    }
                                    Blood();
                                }
                                else {
                                    // Non-enemy hits spawn an impact effect turned to face along
                                    // the surface normal.
                                    GameObject fires = Instantiate(fire_boom, hit.point, Quaternion.identity)as GameObject;
                                    fires.transform.rotation = Quaternion.LookRotation(hit.normal);
                                }
                            }

                        }
                    }
                }
                else
                {
                    // Single-ray guns count every shot, whether or not it hits.
                    MessionControl.fire_cunt++;
                    Ray aimRay = Mycamera.ViewportPointToRay(sceenPos);
                    if (isaimat)
                    {
                        if (nowgunMID == 1)
                        {
                            animations.animation.Play("Z_Multiple_Shot");
                        }
                        else
                        {
                            animations.animation.Play("Z_Single_Shot");
                        }
                    }
                    else
                    {
                        if (nowgunMID == 1)
                        {
                            animations.animation.Play("Multiple_Shot");
                        }
                        else
                        {
                            animations.animation.Play("Single_Shot");
                        }
                    }
                    animations.SendMessage("Shoot");

                    if (Physics.Raycast(aimRay, out hit))
                    {
                        float dis = Vector3.Distance(transform.position, hit.point);
                        hitpoint = hit.point;
                        // Range limit is 150 units, or 300 for scoped guns.
                        int dis2 = 150;
                        if (nowgunMID == 3)
                        {
                            dis2 = 300;
                        }
                        else {
                            dis2 = 150;
                        }
                        if (dis < dis2)
                        {
                            if (hit.transform.tag == "Enemy")
                            {
                                MessionControl.hadhert++;
                                hiter = hit.transform.gameObject;
                                if (hit.transform.name != "YouTong(Clone)" && hit.transform.name != "Trigger" && hit.transform.name != "AddGold")
                                {
                                    Instantiate(blood, hitpoint, Quaternion.identity);
                                }
                                Blood();
                            }
                            else {
                                GameObject fires = Instantiate(fire_boom, hit.point, Quaternion.identity)as GameObject;
                                fires.transform.rotation = Quaternion.LookRotation(hit.normal);
                            }
						}

                        // The muzzle effect spawns only when the ray hits something, even if the
                        // hit is out of range.
                        Instantiate(shootpart, weapon.firehuo.position, weapon.firehuo.rotation);
					}

                }
				// On the last round: stop firing, zoom out while marking a re-zoom, lock input and
				// start the reload animation.
				if (nowbullet <= 0) {
					ishooting = false;
					if (isaimat) {
						aimat_back = true;
						AimAt ();
					}
					On_Off_but (false);
					animations.SendMessage ("HuanDanJia");
				}
				// Pulses the crosshair for 5 physics steps.
				zhunxin.Play (true);
				zhunxin_cunt = 5;
				fangda = true;
				fire_point = new Vector3 (Random.Range (0.49f, 0.51f), Random.Range (0.47f, 0.53f), 0);
			}
			// Each allowed shot pitches the camera rig's grandparent by WENDING[0]/20 in
			// quaternion x and clears its y and z.
			Mycamera.transform.parent.parent.localRotation = new Quaternion (Mycamera.transform.parent.parent.localRotation.x - WENDING [0] / 20, 0, 0, 1);
		}

    }
    //收集子弹数量
    public void RealodOver()
    {
        //子弹数为0的时候   
        if (weapon_c == 0)
        {
            // Refills to the full magazine of the gun in hand; savebullet is not touched.
            nowbullet = BULLET[0];
            BulletShow.text = nowbullet + "/" + BULLET[0];
        }
        else {
            nowbullet = BULLET[1];
            BulletShow.text = nowbullet + "/" + BULLET[1];
        }
        // A reload also ends any remaining super-bullet pool.
        if (superBullet.gameObject.activeSelf)
        {
            superBullet.gameObject.SetActive(false);
        }
        bls.ReActive(nowbullet);
        BulletShow.color = Color.white;
        // If the magazine emptied while zoomed, zoom back in and re-enable input a second later
        // through AimatR.
        if (aimat_back)
        {
            AimAt();
            aimat_back = false;
            StartCoroutine(AimatR());
        }
        else
        {
            // Otherwise input comes back at once.
            On_Off_but(true);
        }

    }

    IEnumerator AimatR()
    {
        yield return new WaitForSeconds(1.0f);
        On_Off_but(true);
    }

    void On_Off_but(bool can)
    {
        if (can)
        {
            // Only the enable path clears ischange; disabling leaves it as it was, and it is set
            // only by the swap and reload coroutines.
            ischange = false;
            foreach (Collider col in kongzhi)
            {
                col.enabled = true;
            }
        }
        else
        {
            foreach (Collider col in kongzhi)
            {
                col.enabled = false;
            }
        }
    }
}
