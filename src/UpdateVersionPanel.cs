using UnityEngine;
using System.Collections;

/// <summary>
/// 开始界面的版本与配置检查. It is the older HTTP check UpDate joined to the socket start:
/// GetVersion (msg 5 reply) is UpDate's own, MyStart connects and asks msg 5, then msg 6, whose
/// raw JSON SocketReceive.DealMSG6 keeps in strs, then loads "Main" once UpDate's update check lets it.
/// </summary>
public class UpdateVersionPanel : UpDate
{
	public static string strs = string.Empty;

	public void MyStart()
	{
		MySocket.Initi();
		StartCoroutine(Ask(5));
	}

	IEnumerator Ask(int msg)
	{
		// Waits briefly after the socket is set up before sending, as PvpConnect does.
		yield return new WaitForSeconds(0.5f);
		if (msg == 5)
		{
			start_logic.jindu = 1;
			SocketSend.SendMSG5(SessionAction.CommonData_Version, 1, app_version, 0);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "VersionBack"));
		}
		else
		{
			start_logic.jindu = 2;
			SocketSend.SendMSG_6_version();
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "ConfigBack"));
		}
	}

	void VersionBack(bool T)
	{
		// The configuration fills tables that take each entry once, so a restart (start_logic.GoinGame)
		// keeps the one already received.
		if (T && strs != string.Empty)
		{
			StartCoroutine(GoMain());
		}
		else
		{
			StartCoroutine(Ask(T ? 6 : 5));
		}
	}

	void ConfigBack(bool T)
	{
		if (T)
		{
			StartCoroutine(GoMain());
		}
		else
		{
			StartCoroutine(Ask(6));
		}
	}

	// UpDate's HTTP check (GetUpdate) hides the start's own view OBJ[1] on each outcome but the update
	// prompt, and on CancelUpdate; while the prompt shows, the start stays on it.
	IEnumerator GoMain()
	{
		while (OBJ[1].activeSelf) yield return null;
		Application.LoadLevel("Main");
	}
}
