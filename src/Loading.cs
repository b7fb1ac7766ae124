/*
 * A persistent loading screen that carries the game into the scene named by the static SceneName.
 * Start shows a random tip and keeps the object alive across scene loads. It then loads SceneName
 * directly, loads the map after a server handshake, or calls NextGK to advance a stage when
 * MessionControl.back_type is nonzero. StartLoad loads the scene asynchronously. A closing
 * animation follows, and Update destroys this object once the animation ends, setting hadclose.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Loading : MonoBehaviour {
    public GameObject bg1;

    public GameObject bg2;

    public Transform _Switch;

    public Transform _ShutNude;

    public ParticleSystem[] _Dust;

    public Transform[] BG_Cam;

    /// <summary>
    /// The scene to load. Other code sets it before loading this scene (for example,
    /// Jingjipaiming.GoPlayMap), and NextGK or GoPlayMap here may replace it.
    /// </summary>
    public static string SceneName;

    /// <summary>
    /// False while this screen is up; set to true just before the screen destroys itself.
    /// </summary>
    public static bool hadclose;

    public GameObject[] load;

    public bool canClose;

    public float YieldTime = 0.5f;

    public UILabel messhow;

    public UITexture texture_;

    /// <summary>
    /// Set once the closing animation has started; Update waits on it.
    /// </summary>
    private bool OnClose;

    /// <summary>
    /// Makes sure the background cameras are switched off only once.
    /// </summary>
    private bool OnShut;

    private string[] strs;

    private void Start() {
        if (Localization.language == "中文") {
            strs = new string[]{"暴走模式可以让你在无敌状态下使用重机枪畅快杀敌！","射击敌人的头部能够造成2倍伤害！","身处险境？使用手雷和医疗包吧！","狙击枪的杀伤力极大，但不适合对付大量的敌人！","屏幕上方的怒气槽集满时，就能点击怒气槽进入无敌的暴走模式！","只有通关关卡才能获得关卡奖励！","只要通关关卡都可以获得枪械升级所需的模块！","每4个相同星级模块可以合成1个更高星级的模块！","提升[车库]建筑的等级，可以获得更多的免费扫荡次数！","[军械库]建筑的等级越高，枪械升级的等级越高！","提升大本营的等级，可以解锁其他建筑的最高等级！","扫荡关卡也会消耗体力！","合理使用技能可以让你在关卡中更容易胜利！","如果关卡太难，可以尝试提升枪械的等级和星级！","钞票不够用？使用金砖可以兑换更多的钞票！","攻击丧尸的脚部可以让丧尸的移动速度降低！" };

        }
        else {
            strs = new string[] { "You become invincible and can use heavy machine guns to kill enemies in rage mode.", "Deal double damage by shooting the enemies' head!", "Feeling in danger? Use the grenades and medical kits!", "Sniper rifle could make great damage, but not suitable for dealing with large number of the enemies!", "When the rage is full,click it to enter the rage mode.", "Rewards will be given after getting through the checkpoints.", "Modules for upgrading the firearms will be given after getting through the checkpoints", "Use 4 modules of the same star level to combine a new one with higher star level.", "Get more mopping-ups by upgrading the [Garage]!", "The level limit of firearms could be unlocked by upgrading the [Arsenal].", "Enhancing the level of the camp could unlock the level limit of other buildings.", "Mopping-ups will also consume the SP.", "Using skills reasonably can make it easier for you to win the battle!", "If the checkpoints are too hard, you may try to improve the grade level and star level of firearms!", "Not enough money? Make use of the gold brick to exchange more!","It could slow down the movement of zombies by attacking their feet!" };
        }
        
        // Resets the time scale, which screens such as LifeMes set to 0.
        Time.timeScale = 1;

        hadclose = false;

        // Random.Range with int bounds excludes the maximum, so any tip can be picked and the
        // index stays inside the array.
        messhow.text = strs[UnityEngine.Random.Range(0, strs.Length)];   //随机出一个string类型的值

        // Kept alive through the load so it can animate over the new scene and remove itself
        // afterwards.
        DontDestroyOnLoad(gameObject);

        if (MessionControl.back_type == 0) {
            if (SceneName == "map") {
                bg1.gameObject.SetActive(false);

                bg2.gameObject.SetActive(true);

                Debug.Log("Loading: Send120");

                // The map needs a server reply (message 120) before loading; on failure GoinMap
                // resends the request.
                SocketSend.SendMSG_120(UserBo.ub.userId);

                StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoinMap"));
            }
            else {
                StartCoroutine("StartLoad");
            }
        }
        else {
            // A nonzero back_type goes on to the next stage without loading SceneName first.
            NextGK();
        }
    }

    /// <summary>
    /// Receives the result of the map request. There is no retry limit, so this loops until the
    /// result is true.
    /// </summary>
    private void GoinMap(bool T) {
        if (T) {
            StartCoroutine("StartLoad");
        }
        else {
            SocketSend.SendMSG_120(UserBo.ub.userId);

            StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoinMap"));
        }
    }

    private IEnumerator StartLoad() {
        // A short pause so the loading screen appears before the load begins.
        yield return new WaitForSeconds(0.5f);

        AsyncOperation async = Application.LoadLevelAsync(SceneName);

        yield return async;

        // Swaps load[0] and load[1] once the scene is ready. For the map, the closing animation
        // starts at once; other scenes stay covered until CloseThis runs.
        if (async.isDone) {
            load[0].SetActive(true);

            load[1].SetActive(false);

            if (SceneName == "map") {
                _Switch.animation.Play();

                load[0].SetActive(false);

                for (int i = 0; i < _Dust.Length; i++) {
                    _Dust[i].Play();
                }

                OnClose = true;
            }

            Debug.Log("打开场景   " + SceneName + "    完成");
        }
    }

    private void NextGK() {
        // Advances the stage id and the first request slot together, so the request matches the
        // new stage.
        LevelSelect.nowID += 1;   //关卡ID加一的 切换  下一关

        ReadyInGame.gameID[0] += 1;

        // nowID reaches 0 only if it was -1; in that case no request is sent and nothing loads.
        if (LevelSelect.nowID != 0) {
            // When stamina is short, the map is loaded as Start loads it.
            if (UserBo.ub.userPower < UserHpList.gameCostPower) {
                SceneName = "map";

                SocketSend.SendMSG_120(UserBo.ub.userId);

                StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoinMap"));
            }
            else {
                SocketSend.SendMSG_10_InGame(ReadyInGame.gameID[0], ReadyInGame.gameID[1], ReadyInGame.gameID[2], ReadyInGame.gameID[3], ReadyInGame.gameID[4], ReadyInGame.gameID[5], ReadyInGame.gameID[6], ReadyInGame.gameID[7]);

                StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoPlayMap"));
            }
        }
    }

    /// <summary>
    /// On a failed server reply the map is loaded instead of the stage.
    /// </summary>
    private void GoPlayMap(bool T) {
        if (T) {
            // The scene name comes from the stage's configured gameId.
            SceneName = GameInfo.DicGameInfo[LevelSelect.nowID].gameId.ToString();

            MessionControl.StartType = LevelSelect.nowID;

            MessionControl.attackType = 1;

            // The next stage's rewards and goals.
            LevelSelect.ForStage(LevelSelect.nowID);

            if (UserGuns.fushouID != 0) {
                PlayerControl.HERT[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].fire;

                // Unlike Jingjipaiming, the model id here comes straight from the gun's own modeId
                // rather than from GunModleList.
                PlayerControl.MOLDLEID[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].modeId;

                PlayerControl.BULLET[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].clips;

                PlayerControl.GUNID[1] = UserGuns.fushouID;

                PlayerControl.GUNTYPE[1] = ConfigOfGunBase.GunBase[UserGuns.fushouID].gunType;
            }

            if (UserGuns.zhushouID != 0) {
                PlayerControl.HERT[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].fire;

                PlayerControl.MOLDLEID[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].modeId;

                PlayerControl.BULLET[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].clips;

                PlayerControl.GUNID[0] = UserGuns.zhushouID;

                PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[UserGuns.zhushouID].gunType;
            }

            Debug.Log("直接下一关");

            StartCoroutine("StartLoad");
        }
        else {
            // Falls back to the map and its message 120 handshake.
            SceneName = "map";

            SocketSend.SendMSG_120(UserBo.ub.userId);

            StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoinMap"));
        }
    }

    private void CloseThis() {
        // The same closing sequence StartLoad runs for the map; for other scenes, this is how the
        // screen closes.
        _Switch.animation.Play();
       
        load[0].SetActive(false);
       
        for (int i = 0; i < _Dust.Length; i++) {
            _Dust[i].Play();
        }

        OnClose = true;
    }

    private void Update() {
        // Once _ShutNude has gone inactive during the closing animation, the background cameras
        // are turned off a single time.
        if (OnClose && !_ShutNude.gameObject.activeSelf && !OnShut) {
            for (int i = 0; i < BG_Cam.Length; i++) {
                BG_Cam[i].gameObject.SetActive(false);
            }

            OnShut = true;
        }

        // Teardown waits for the switch animation to finish. GC.Collect then reclaims memory left
        // over from the previous scene.
        if (OnClose && !_Switch.animation.isPlaying) {
            hadclose = true;

            Destroy(gameObject);

            System.GC.Collect();
        }
    }
}
