/*
 * Runs the three-player team screen for the city in nowCityId. Each slot holds a player id, where
 * 0 means empty, and a name, where "无" is the placeholder. When nowtype is "new" the player builds
 * a team: the player can move between slots, invite friends into empty slots and kick others, and
 * the main button either asks for auto-matching or starts the game. Otherwise the slots are filled
 * from U3B and are read-only. OnEnable draws the screen, and every method that changes the slots
 * calls it again to redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class Team3rd : MonoBehaviour
{

    public int[] playerId = new int[3];//保存用户ID

    public string[] playerName = { "无", "无", "无" };//保存名字
    /// <summary>
    /// Point id of each slot, copied from the city's pointId list.
    /// </summary>
    private int[] locationId = new int[3];
    /// <summary>
    /// Members of an existing team; in view mode each is placed in the slot whose point matches its
    /// userDramaId.
    /// </summary>
    public static List<UserBo> U3B = new List<UserBo>();

    public static int nowCityId;
    public CreatBuilding All;
    public GameObject mes;

    public UILabel pLabel;//主按钮上文字
    public UILabel[] buttonLabel;//辅助按钮文字
    public UILabel[] names;//玩家名称

    public UILabel[] guankaName;

    public int nowPoint;

    /// <summary>
    /// "new" means building a team and "jieshou" means viewing a team that the player may start;
    /// any other value gives a view with no buttons.
    /// </summary>
    public static string nowtype;

    public UILabel desc;

    private int friendID;

    void OnEnable()
    {
        if (nowtype == "new")//挑战
        {
            // A fully empty team, as after TeamItem resets the arrays, puts the player in slot 0.
            if (playerId[0] == 0 && playerId[1] == 0 && playerId[2] == 0)
            {
                playerId[0] = UserBo.ub.userId;
            }
            for (int i = 0; i < 3; i++)
            {
                locationId[i] = CityList.List[nowCityId].pointId[i];
                guankaName[i].text = GameInfo.DicGameInfo[locationId[i]].name;
                // Button text per slot: empty gives invite, the player's own slot gives joined,
                // and another player's slot gives kick.
                if (playerId[i] == 0)
                {
                    buttonLabel[i].text = "邀请加入";
                    names[i].text = playerName[i];
                }
                else if (playerId[i] == UserBo.ub.userId)
                {
                    buttonLabel[i].text = "已加入";
                    names[i].text = UserBo.ub.userName;
                }
                else
                {
                    buttonLabel[i].text = "踢出";
                    names[i].text = playerName[i];
                }
                buttonLabel[i].transform.parent.gameObject.SetActive(true);
            }
            // "Start" only when all three slots are filled; otherwise the button asks for
            // auto-matching.
            if (playerId[0] != 0 && playerId[1] != 0 && playerId[2] != 0)
            {
                pLabel.text = "开 始";
            }
            else
            {
                pLabel.text = "自动匹配";
            }
            pLabel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            Debug.Log("U3B length    " + U3B.Count + "   pointID " + nowCityId);
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < U3B.Count; j++)
                {
                    // The first member whose point matches fills the slot; slots with no match
                    // keep their old values.
                    if (U3B[j].userDramaId == CityList.List[nowCityId].pointId[i])
                    {
                        locationId[i] = CityList.List[nowCityId].pointId[i];
                        playerId[i] = U3B[j].userId;
                        guankaName[i].text = GameInfo.DicGameInfo[locationId[i]].name;
                        names[i].text = U3B[j].userName;
                        break;
                    }
                }
            }
            buttonLabel[0].transform.parent.gameObject.SetActive(false);
            buttonLabel[1].transform.parent.gameObject.SetActive(false);
            buttonLabel[2].transform.parent.gameObject.SetActive(false);
            if (nowtype == "jieshou")
            {
                pLabel.text = "开 始";
                pLabel.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                pLabel.transform.parent.gameObject.SetActive(false);
            }
        }
        // The reward id field is shown directly as the description text.
        desc.text = CityList.List[nowCityId].rewardId;

    }

    /// <summary>
    /// Moves the player into slot loc (1 to 3) only if that slot is empty, and clears the player
    /// from the other slots. For example, if the player is in slot 1 and slot 3 is empty, loc 3
    /// gives playerId[2] = the player and playerId[0] = 0; an occupied slot leaves everything
    /// unchanged.
    /// </summary>
    void UserLocation(int loc)
    {
        switch (loc)
        {
            case 1:
                if (playerId[0] == 0)
                {
                    playerId[0] = UserBo.ub.userId;
                    playerName[0] = UserBo.ub.userName;
                    if (playerId[1] == UserBo.ub.userId)
                    {
                        playerId[1] = 0;
                        playerName[1] = "无";
                    }
                    if (playerId[2] == UserBo.ub.userId)
                    {
                        playerId[2] = 0;
                        playerName[2] = "无";
                    }
                }
                break;
            case 2:
                if (playerId[1] == 0)
                {
                    playerId[1] = UserBo.ub.userId;
                    playerName[1] = UserBo.ub.userName;
                    if (playerId[0] == UserBo.ub.userId)
                    {
                        playerId[0] = 0;
                        playerName[0] = "无";
                    }
                    if (playerId[2] == UserBo.ub.userId)
                    {
                        playerId[2] = 0;
                        playerName[2] = "无";
                    }
                }
                break;
            case 3:
                if (playerId[2] == 0)
                {
                    playerId[2] = UserBo.ub.userId;
                    playerName[2] = UserBo.ub.userName;
                    if (playerId[1] == UserBo.ub.userId)
                    {
                        playerId[1] = 0;
                        playerName[1] = "无";
                    }
                    if (playerId[0] == UserBo.ub.userId)
                    {
                        playerId[0] = 0;
                        playerName[0] = "无";
                    }
                }
                break;
            default:
                break;
        }
        OnEnable();
    }

    void JoinLocation(int location)
    {
        // The 0-based slot is recorded so the invite flow knows which slot to fill.
        nowPoint = location - 1;
        switch (location)
        {
            case 1:
                if (playerId[0] == 0)
                {
                    // An empty slot opens the friend list for an invitation.
                    All.AllFriend("邀请");
                }
                else if (playerId[0] != UserBo.ub.userId)
                {
                    // Another player's slot is cleared, which kicks them; clicking the player's
                    // own slot does nothing.
                    playerId[0] = 0;
                    playerName[0] = "无";
                    OnEnable();
                }
                break;
            case 2:
                if (playerId[1] == 0)
                {
                    All.AllFriend("邀请");
                }
                else if (playerId[1] != UserBo.ub.userId)
                {
                    playerId[1] = 0;
                    playerName[1] = "无";
                    OnEnable();
                }
                break;
            case 3:
                if (playerId[2] == 0)
                {
                    All.AllFriend("邀请");
                }
                else if (playerId[2] != UserBo.ub.userId)
                {
                    playerId[2] = 0;
                    playerName[2] = "无";
                    OnEnable();
                }
                break;
            default:
                break;
        }
    }

    void StartClick()//mainbutton的点击
    {
        int num = 0;
        friendID = 0;
        // Counts the empty slots and keeps a teammate other than the player; if there are two such
        // teammates, the later slot wins.
        for (int i = 0; i < playerId.Length; i++)
        {

            if (playerId[i] == 0)
            {
                num += 1;
            }
            else if (playerId[i] != UserBo.ub.userId)
            {
                friendID = playerId[i];
            }
        }
        
        if (num > 0)
        {
            // Asks the server to match num players, with friendID (0 if none), and shows the
            // waiting message until HadPipei runs.
            SocketSend.SendMSG_302(UserBo.ub.userId, num, friendID);
            mes.SetActive(true);
            StartCoroutine(ShuJuQingQiu.QingQiu(this.gameObject, "HadPipei"));
        }
        else
        {
            if (playerId[0] == UserBo.ub.userId)
            {
                SelectMap.nowGuanka = 1;
                SelectMap.taskType = 9;
                SelectMap.SceneID = GameInfo.DicGameInfo[locationId[0]].gameId;
                SelectMap.guankaID = GameInfo.DicGameInfo[locationId[0]].queue;
                // The game id lists the city, the player, 9, the player's point, and then the
                // other two players and their points in slot order.
                ChangeMenu.gameID = new int[] { nowCityId, UserBo.ub.userId, 9, locationId[0], playerId[1], locationId[1], playerId[2], locationId[2] };
            }
            else if (playerId[1] == UserBo.ub.userId)
            {
                SelectMap.SceneID = GameInfo.DicGameInfo[locationId[1]].gameId;
                SelectMap.guankaID = GameInfo.DicGameInfo[locationId[1]].queue;
                ChangeMenu.gameID = new int[] { nowCityId, UserBo.ub.userId, 9, locationId[1], playerId[0], locationId[0], playerId[2], locationId[2] };
            }
            else
            {
                SelectMap.SceneID = GameInfo.DicGameInfo[locationId[2]].gameId;
                SelectMap.guankaID = GameInfo.DicGameInfo[locationId[2]].queue;
                ChangeMenu.gameID = new int[] { nowCityId, UserBo.ub.userId, 9, locationId[2], playerId[0], locationId[0], playerId[1], locationId[1] };
            }
            // With a full team, the skill object is shown and no request is sent.
            skill.SetActive(true);
            
            
        }
    }

    private void HadPipei()
    {
        mes.SetActive(false);
        // Each matched player fills the first empty slot; once all slots are filled, further
        // matches find no slot and are ignored.
        foreach (int key in UserBo.PPF.Keys)
        {
            for (int i = 0; i < playerId.Length; i++)
            {
                if (playerId[i] == 0)
                {
                    playerId[i] = UserBo.PPF[key].userId;
                    playerName[i] = UserBo.PPF[key].userName;
                    break;
                }
            }
        }
        // Redraws the screen; with all three slots filled, the main button now reads start.
        OnEnable();
    }
    public GameObject skill;

}
