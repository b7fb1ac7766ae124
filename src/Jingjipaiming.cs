/*
 * Runs an arena ranking panel. While the panel is enabled, it fills a grid with one cloned row per
 * entry in Arena.arenaList and counts a static timer down once per second into a label. StartPlay
 * checks weapons and stamina, sends the in-game request built in ReadyInGame.gameID, and names
 * GoPlayMap as the follow-up. GoPlayMap copies the equipped guns into PlayerControl and loads the
 * Loading scene. GetPaiMing requests ranking data and names NowPM, which rebuilds the grid by
 * running the disable and enable steps in turn.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Boomlagoon.JSON;

public class Jingjipaiming : MonoBehaviour {
    public GameObject All;

    public GameObject item;

    public UIGrid grid;

    public UILabel lastTimeLable;

    /// <summary>
    /// Seconds shown in lastTimeLable. It is static, so its value carries across panel instances;
    /// Start lowers it by one each second.
    /// </summary>
    public static int lastTime;

    private GameObject Clone;

    private void Awake() {
        // Sizes the grid's parent clip region so its height scales with the screen: 325.8 units on
        // a 640-pixel-high screen, or 651.6 on a 1280-pixel-high screen.
        grid.transform.parent.GetComponent<UIPanel>().SetRect(-80f, -14, 2048, (325.8f * Screen.height) / 640);
    }

    /// <summary>
    /// Runs as an endless coroutine: set the label, then decrement, then wait one second. The first
    /// value shown is therefore lastTime before any decrement.
    /// </summary>
    private IEnumerator Start() {
        for (; ; ) {
            lastTimeLable.text = ConventTime.ConDayTime(lastTime);

            lastTime--;

            yield return new WaitForSeconds(1);
        }
    }

    private void OnEnable() {
        Debug.Log("排名数：" + Arena.arenaList.Count);

        // Adds one row per ranking entry. Each clone is parented under the grid and reset to unit
        // scale and zero position before Reposition lays the rows out.
        for (int i = 0; i < Arena.arenaList.Count; i++) {
            Clone = Instantiate(item) as GameObject;

            Clone.transform.parent = grid.transform;

            Clone.transform.localScale = new Vector3(1, 1, 1);

            Clone.transform.localPosition = new Vector3(0, 0, 0);

            // Appending the index keeps row names distinct; for example, the third clone's name
            // gets 2 added to it.
            Clone.name += i;

            // Each row receives its index through a Getmg message. SendMessage reports an error if
            // no component on the clone has a method of that name.
            Clone.SendMessage("Getmg", i);
        }

        grid.Reposition();
    }

    private void StartPlay() {

        // Entry is refused only when both gun slots are empty; one equipped gun is enough.
        if (UserGuns.zhushouID == 0 && UserGuns.fushouID == 0) {
            if (Localization.language == "中文") {
                PopupPanel.Ask(null, string.Empty, "你还未装备武器，请装备武器后再进入挑战");
            }
            else {
                PopupPanel.Ask(null, string.Empty, "You has not been equipped with weapons and equipment weapons before entering the challenge");
            }

            return;
        }

        if (UserBo.ub.userPower < UserHpList.gameCostPower) {
            if (Localization.language == "中文") {
                PopupPanel.Ask(null, string.Empty, "当前体力值不够。");
            }
            else {
                PopupPanel.Ask(null, string.Empty, "Need more power。");
            }

            return;
        }

        // Builds the arena request: slot 1 is the user id and slot 2 is 8, the same value
        // GoPlayMap puts in MessionControl.attackType. The other slots stay 0.
        ReadyInGame.gameID = new int[] { 0, UserBo.ub.userId, 8, 0, 0, 0, 0, 0 };

        SocketSend.SendMSG_10_InGame(
            ReadyInGame.gameID[0],
            ReadyInGame.gameID[1],
            ReadyInGame.gameID[2],
            ReadyInGame.gameID[3],
            ReadyInGame.gameID[4],
            ReadyInGame.gameID[5],
            ReadyInGame.gameID[6],
            ReadyInGame.gameID[7]
            );

        // Names GoPlayMap as the method to run once this request's wait finishes.
        StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GoPlayMap"));
    }

    private void GoPlayMap() {
        Loading.SceneName = "10801001";

        MessionControl.attackType = 8;

        MessionControl.StartType = 20800001;

        if (UserGuns.fushouID != 0) {
            PlayerControl.HERT[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].fire;

            // The model lookup key is the gun id followed by its star level as text; for example,
            // gun 1005 at star 3 gives "10053".
            PlayerControl.MOLDLEID[1] = GunModleList.GList[UserGuns.fushouID + string.Empty + ConfigOfGunBase.UserGunType[UserGuns.fushouID].starLevel].modeId;

            PlayerControl.BULLET[1] = ConfigOfGunBase.UserGunType[UserGuns.fushouID].clips;

            PlayerControl.GUNID[1] = UserGuns.fushouID;

            PlayerControl.GUNTYPE[1] = ConfigOfGunBase.GunBase[UserGuns.fushouID].gunType;
        }

        if (UserGuns.zhushouID != 0) {
            PlayerControl.HERT[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].fire;

            PlayerControl.MOLDLEID[0] = GunModleList.GList[UserGuns.zhushouID + string.Empty + ConfigOfGunBase.UserGunType[UserGuns.zhushouID].starLevel].modeId;

            PlayerControl.BULLET[0] = ConfigOfGunBase.UserGunType[UserGuns.zhushouID].clips;

            PlayerControl.GUNID[0] = UserGuns.zhushouID;

            PlayerControl.GUNTYPE[0] = ConfigOfGunBase.GunBase[UserGuns.zhushouID].gunType;
        }

        // Loading's Start reads the SceneName set above to choose the scene it loads.
        Application.LoadLevel("Loading");
    }

    private void OnDisable() {
        // Destroy only takes effect at the end of the frame, so the rows still sit under the grid
        // afterwards. NowPM therefore detaches them before creating new rows.
        foreach (Transform i in grid.transform)
            Destroy(i.gameObject);
    }

    private void GetPaiMing() {
        SocketSend.SendMSG_103(UserBo.ub.userId, 1);

        StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "NowPM"));
    }

    private void NowPM() {
        // The order matters: old rows are queued for destruction, then detached so Reposition
        // ignores them, then rebuilt from the refreshed list.
        OnDisable();

        grid.transform.DetachChildren();

        OnEnable();
    }
}
