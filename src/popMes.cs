using UnityEngine;

/// <summary>
/// 提示框: the sell confirmation of the older shop in ChangeMenu (SellGun, type 3). Yes sells
/// ChangeMenu.gunId (msg 32); once sold the gun leaves UserGunType and ChangeMenu.SellSeccess lets
/// ChangeMenu take it out of the hands. buytype is the currency of a purchase that ChangeMenu.Update
/// takes off locally (1 金砖, 2 钞票); ChangeMenu confirms purchases with PopupPanel, so it stays 0
/// and the balances are the server's.
/// </summary>
public class popMes : MonoBehaviour
{
	public static int buytype;
	public GameObject show;
	public UILabel label;
	private int type;

	public void Shw(string text, int type)
	{
		this.type = type;
		label.text = text;
		show.SetActive(true);
	}

	void YesDo()
	{
		show.SetActive(false);
		if (type == 3)
		{
			SocketSend.SendMSG_32_gunSell(ChangeMenu.gunId, UserBo.ub.userId);
			StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadSell"));
		}
	}

	void CancelDo()
	{
		show.SetActive(false);
	}

	void HadSell(bool T)
	{
		if (T && SocketReceive.issucceed)
		{
			ConfigOfGunBase.SallGun(ChangeMenu.gunId);
			ChangeMenu.SellSeccess = true;
		}
	}
}
