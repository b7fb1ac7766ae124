using UnityEngine;

/// <summary>
/// Row for one friend. It shows whether the friend is already in a team slot.
/// </summary>
public class FriendItem : MonoBehaviour {

    public int ID;

    public UILabel _name;
    public UILabel _lv;
    public UISprite _junxian;

    public Team3rd T3rd;
    public ChangeMenu All;
    public GameObject []state;

	void Start () {
	
	}

    private void JoinTo()
    {
        // Puts the friend into the team slot that is currently selected, then goes back to the team
        // panel: through the older menu when it opened the list ("邀请好友"), else through the team
        // panel's own hub.
        T3rd.playerId[T3rd.nowPoint] = ID;
        T3rd.playerName[T3rd.nowPoint] = _name.text;
        if (ChangeMenu.nowPageTag == "邀请好友") All.Return_Click();
        else T3rd.All.R3rd();
    }

    private void GetMes(int key)
    {
        ID = key;
        _name.text = UserBo.FriendsList[key].userName;
        _lv.text = UserBo.FriendsList[key].userLv.ToString();
        _junxian.spriteName = JunXian.junxian[UserBo.FriendsList[key].userLv].rankId.ToString();
        //再判断是否可以加入

        //已经加入
        bool join = true;
        // A friend already in any team slot shows the already-joined state instead of the join
        // button.
        foreach (int id in T3rd.playerId)
        {
            if (id == key)
            {
                join = false;
                break;
            }
        }

        if (join)
        {
            state[0].SetActive(true); //可加入
            state[1].SetActive(false);
        }
       else
        {
            state[0].SetActive(false);
            state[1].SetActive(true);
        }
    }
}
