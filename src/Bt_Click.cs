/*
 * Forwards a click to a target object as a ButtonAction message carrying this button's id, and
 * uses its own object when no target is set.
 */
using UnityEngine;

/// <summary>
/// 点击层通讯组件
/// </summary>
public class Bt_Click : MonoBehaviour {

    //通知主播物件
    public GameObject SendTarget;
    //此按键的ID
    public int myID;
	void Start () {
        //如果未指定主播则自己接收消息
        if (SendTarget == null)
        {
            SendTarget = gameObject;
        }
	}

    void OnClick()
    {
        //向主播物件发送消息并自带本按键ID
        SendTarget.SendMessage("ButtonAction", myID);
    }

	void Update () {
	}
}
