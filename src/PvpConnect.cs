/*
 * Connects to the game server for the arena and registers a player name. ConnectToServer opens the
 * arena at once if an earlier connection succeeded. Otherwise it initialises the socket, waits
 * half a second, sends message 100 with the device identifier, and has ShuJuQingQiu.QingQiu call
 * GetVersion6 by name. isConnect is static, so it outlives this object and lets Start hide the
 * name and close panels.
 */
using UnityEngine;
using System.Collections;

public class PvpConnect : MonoBehaviour {
	public GameObject panels;
	public GameObject closebak;
	public static string uuid=string.Empty;
	static bool isConnect;
	public UILabel nameT;
	string tsx = string.Empty;
	// Use this for initialization
	void Start () {
		tsx=SystemInfo.deviceUniqueIdentifier;
		if(isConnect){
			nameT.transform.parent.gameObject.SetActive(false);
			closebak.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	#region 连接服务器
	void ConnectToServer(){
		if(isConnect){
			GetVersion6();
		}else{
			MySocket.Initi();
			StartCoroutine(MyInit());
		}
	}
	IEnumerator MyInit(){
		yield return new WaitForSeconds(0.5f);
		SocketSend.SendMSG_100(tsx);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"GetVersion6"));
	}
	void GetVersion6(){
		Debug.Log("网络连接成功！");
		// The arena is opened whatever issucceed says; only a success also hides the name entry
		// and marks the connection.
		if(SocketReceive.issucceed){
			nameT.transform.parent.gameObject.SetActive(false);
			isConnect=true;
		}
		OpenPVP();
	}
	#endregion
	#region 确保断线退线
	void OnApplicationQuit(){
		// The socket is disconnected only if a connection was marked as successful.
		if(isConnect){
			MySocket.DicConnect();
		}
	}
	#endregion
	#region 打开竞技场
	void OpenPVP(){
		panels.SendMessage("BiSai_Click");
	}
	#endregion
	#region 设置名字
	void CreatName(){
		// Empty text, or that one fixed string, is ignored without any message.
		if(nameT.text==string.Empty || nameT.text=="在此输入"){
			return;
		}
		// Text flagged by TextHide.ContainText is cleared and rejected with a popup before
		// anything is sent.
		if(TextHide.ContainText(nameT.text)){
			nameT.text=string.Empty;
			Debug.Log("包含敏感词");
			PopupPanel.Ask(null,string.Empty,"包含敏感词，请重新输入");
			return;
		}
		// Message 101 carries the device identifier, the name, and the OS name and version;
		// GetNameBack handles the reply.
		SocketSend.SendMSG_101(tsx,nameT.text,iPhoneSettings.systemName,iPhoneSettings.systemVersion);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject,"GetNameBack"));
	}
	void GetNameBack(){
		if(SocketReceive.issucceed){
			nameT.transform.parent.gameObject.SetActive(false);
			UserBo.ub.userName=nameT.text;
			isConnect=true;
			Debug.Log("创建成功");
		}else{
			PopupPanel.Ask(null,string.Empty,"注册失败,用户名已存在");
			Debug.Log("创建失败");
		}
	}
	#endregion
	#region 创建名字界面
	void HadPass(){
		if(SocketReceive.issucceed){
			closebak.SetActive(false);
		}else{
			PopupPanel.Ask(null,string.Empty,"获取信息失败");
		}
	}
	#endregion
}
