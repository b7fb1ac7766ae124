/*
 * Keeps the main HUD in step with the user's stats in UserBo.ub and runs the stamina regeneration
 * timer. Start credits stamina for the time since the timestamp saved in PlayerPrefs under
 * oldTime. Update counts down to the next point once per second and adds it. FixedUpdate refreshes
 * the labels, spots a level change through the saved UserLevel to show the level-up popup, and
 * redraws the rank badge. ButtonAction toggles the experience detail panel.
 */
using UnityEngine;

public class MainMessage : MonoBehaviour {
    public UILabel money;

    public UILabel gold;

    public UISprite junxian;

    public UILabel junxianname;

    public UISprite jingyan;

    public UILabel jingyanm;

    public UILabel username;

    public UISprite exp;

    public UILabel expnum;

    public UISprite tili;

    public UILabel tiligeshu;

    public UILabel level;

    public UILabel daojishi;

    /// <summary>
    /// Seconds per stamina point. Start replaces the Inspector value with
    /// UserHpList.powerRecoveryTime.
    /// </summary>
    public int 恢复体力间隔 = 2;

    private float next;

    private float daoji;

    /// <summary>
    /// Seconds left until the next point; 0 means no countdown is running.
    /// </summary>
    private int show;

    /// <summary>
    /// The level the rank badge was last drawn for. Because it starts at 0, the first FixedUpdate
    /// draws the badge unless the level is 0.
    /// </summary>
    private int oldlevel;

    private int old_time;

    private int levelcunt;

    public GameObject LevelUp;

    public GameObject TopMsg;

    public UILabel TopLabel1;

    public UILabel TopLabel2;

    public GameObject TopMax;

    public GameObject TopNoMax;

    private void Start() {
        恢复体力间隔 = UserHpList.powerRecoveryTime;

        // A stored 0 means no saved time, so the elapsed time counts as zero.
        if (PlayerPrefs.GetInt("oldTime") == 0) {
            old_time = (int)Time.time;
        }
        else {
            old_time = PlayerPrefs.GetInt("oldTime");
        }

        // Both values are Time.time readings truncated to whole seconds.
        int new_time = (int)Time.time;

        int cunt = new_time - old_time;

        Debug.Log("时间剪发：" + cunt);

        // Nothing is credited unless the saved time is earlier than now. In that case show stays 0
        // and Update starts a full interval.
        if (new_time > old_time) {
            if (cunt > 恢复体力间隔) {
                // Adds one point per whole interval elapsed up to the maximum, e.g. 250 s at a 100 s
                // interval adds 2 and leaves 50 as the countdown.
                UserBo.ub.userPower = Mathf.Max(UserBo.ub.userPower, Mathf.Min(UserBo.ub.userPower + cunt / 恢复体力间隔, UserBo.ub.userMPower));

                show = cunt % 恢复体力间隔;

                if (UserBo.ub.userPower >= UserBo.ub.userMPower) {
                    show = 0;
                }
            }
            else {
                // Handles a partial interval; for example, 40 s elapsed at a 100 s interval leaves
                // a 60 s countdown.
                show = 恢复体力间隔 - cunt;
            }
        }
    }

    private void Update() {
        // Counting only runs below the maximum. At the maximum, the countdown is cleared and its
        // label emptied.
        if (UserBo.ub.userPower < UserBo.ub.userMPower) {
            // Starting a new interval saves the current time, so Start can credit it on a later
            // run.
            if (show <= 0) {
                show = 恢复体力间隔;

                daoji = Time.time;

                PlayerPrefs.SetInt("oldTime", (int)Time.time);
            }
            else if (Time.time > daoji) {
                daoji = Time.time + 1;

                show--;

                daojishi.text = ConventTime.ConTime(show);

                if (show <= 0) {
                    UserBo.ub.userPower++;
                }
            }
        }
        else {
            show = 0;

            daojishi.text = string.Empty;
        }
    }

    /// <summary>
    /// 10 hides the experience detail panel and 11 shows it. At level 60 or higher, the max-level
    /// view replaces the experience numbers.
    /// </summary>
    private void ButtonAction(int ThisNum) {
        switch (ThisNum) {
            case 10:
                TopMsg.gameObject.SetActive(false);
                break;
            case 11:
                TopMsg.gameObject.SetActive(true);

                if (UserBo.ub.userLv >= 60) {
                    TopMax.gameObject.SetActive(true);

                    TopNoMax.gameObject.SetActive(false);
                }
                else {
                    TopMax.gameObject.SetActive(false);

                    TopNoMax.gameObject.SetActive(true);

                    TopLabel1.text = UserBo.ub.userExp.ToString();

                    TopLabel2.text = UserBo.ub.userMaxExp.ToString();
                }
                break;
        }
    }

    private void FixedUpdate() {
        // Any difference from the stored level, up or down, counts as a change and shows LevelUp
        // once. GetInt returns 0 when the key is missing, so a first run at a nonzero level also
        // triggers it.
        if (PlayerPrefs.GetInt("UserLevel") != UserBo.ub.userLv) {
            PlayerPrefs.SetInt("UserLevel", UserBo.ub.userLv);

            Debug.LogError("我草  升级了！！！");

            if (LevelUp != null) {
                LevelUp.SetActive(true);
            }
        }

        if (Input.GetKeyDown(KeyCode.F1)) {
            UserBo.ub.userVRmb += 1000;
        }

        if (junxian != null && oldlevel != UserBo.ub.userLv) {
            // JunXian.junxian is indexed by level, so it needs an entry for every level the user
            // can reach.
            junxianname.text = JunXian.junxian[UserBo.ub.userLv].rankName;

            junxian.spriteName = JunXian.junxian[UserBo.ub.userLv].rankId.ToString();

            oldlevel = UserBo.ub.userLv;
        }

        if (jingyan != null) {
            jingyan.fillAmount = 0.5f;
        }

        if (jingyanm != null) {
            jingyanm.text = "50%";
        }

        if (tili != null) {
            // 1.0f forces float division; for example, 30 of 120 stamina gives a fill of 0.25.
            tili.fillAmount = UserBo.ub.userPower / (UserBo.ub.userMPower * 1.0f);
        }

        if (tiligeshu != null) {
            tiligeshu.text = UserBo.ub.userPower + "/" + UserBo.ub.userMPower;
        }

        if (money != null) {
            money.text = UserBo.ub.userMoney.ToString();
        }

        if (gold != null) {
            gold.text = UserBo.ub.userVRmb.ToString();
        }

        if (username != null) {
            username.text = UserBo.ub.userName;
        }

        if (level != null) {
            level.text = UserBo.ub.userLv.ToString();
        }

        if (exp != null) {
            // Adding 0.01 keeps the divisor above zero when userMaxExp is 0; for example, 50 of
            // 200 gives about 0.25.
            exp.fillAmount = UserBo.ub.userExp/(UserBo.ub.userMaxExp+0.01f);
        }

        if (expnum != null) {
            // An integer percentage, truncated: 199 of 200 shows 99%. It shows 0% when the maximum
            // is 0.
            expnum.text = (UserBo.ub.userMaxExp != 0 ? UserBo.ub.userExp * 100 / UserBo.ub.userMaxExp : 0) + "%";
        }
    }

    private void OnApplicationQuit() {
        MySocket.DicConnect();
    }
}
