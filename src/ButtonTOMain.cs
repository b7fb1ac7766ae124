using UnityEngine;

// 返回主界面按钮: only the type of SocketReceiveRespond.btnMain; no member is used.
public class ButtonTOMain : MonoBehaviour
{
}
