using UnityEngine;

/// <summary>
/// 创建角色面板 "Panel_chuangjianjuese", opened by DengLuDaQu for a device the server does not
/// know: a random name (GameLogicCommon.GeneraterHeroName), msg 101, then msg 102 and the menu.
/// </summary>
public class CreateRole : MonoBehaviour
{
	public UIInput nameT;

	void OnEnable()
	{
		SocketReceiveRespond.role = this;
		RandomName();
	}

	//随机名字
	void RandomName()
	{
		nameT.value = GameLogicCommon.GeneraterHeroName();
	}

	//创建角色
	void Creat_click()
	{
		if (nameT.value == string.Empty)
		{
			return;
		}
		if (TextHide.ContainText(nameT.value))
		{
			nameT.value = string.Empty;
			PopupPanel.Ask(null, string.Empty, "包含敏感词，请重新输入");
			return;
		}
		SocketSend.SendMSG_101(SystemInfo.deviceUniqueIdentifier, nameT.value, iPhoneSettings.systemName, iPhoneSettings.systemVersion);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "GetNameBack"));
	}

	void GetNameBack(bool T)
	{
		if (!T)
		{
			return;
		}
		if (SocketReceive.issucceed)
		{
			start_logic.jindu = 4;
			SocketSend.SendMSG_102(SystemInfo.deviceUniqueIdentifier);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "JinRuYouXi"));
		}
		else
		{
			PopupPanel.Ask(null, string.Empty, "注册失败,用户名已存在");
		}
	}

	//与 DengLuDaQu 同层: 祖父之上是 start_main
	void JinRuYouXi(bool T)
	{
		if (T)
		{
			this.transform.parent.parent.parent.SendMessage("ShowMenu");
		}
	}
}
