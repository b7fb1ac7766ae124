using UnityEngine;

/// <summary>
/// 商店枪械卡片: a gun card of the older shop in ChangeMenu. GUN_TYPE sends each card "GetMessage"
/// with "itemId_index_category_payType", its entry in Mall.StoreGunType1..4. Pressing the card makes
/// it the gun to buy (ChangeMenu.当前武器 and ChangeMenu.gunId), as scrolling to it does.
/// </summary>
public class OnPre : MonoBehaviour
{
	public int gunId;
	public int goldbuy_;//金砖价格
	public int moneybuy_;//钞票价格
	public int payType;//1 钞票 2 金砖
	public UILabel gunName;
	public UILabel gold;
	public UILabel money;
	public GameObject had;//已拥有

	void GetMessage(string str)
	{
		string[] s = str.Split('_');
		gunId = int.Parse(s[0]);
		Mall m = new[] { Mall.StoreGunType1, Mall.StoreGunType2, Mall.StoreGunType3, Mall.StoreGunType4 }[int.Parse(s[2]) - 1][int.Parse(s[1])];
		goldbuy_ = m.payGold;
		moneybuy_ = m.payCash;
		payType = int.Parse(s[3]);
		ShowMessage();
	}

	/// <summary>
	/// Shows the card's gun, the price of each currency it sells for, and whether it is owned.
	/// </summary>
	public void ShowMessage()
	{
		gunName.text = ConfigOfGunBase.GunBase[gunId].gunName;
		gold.text = goldbuy_.ToString();
		money.text = moneybuy_.ToString();
		gold.gameObject.SetActive(payType != 1);
		money.gameObject.SetActive(payType != 2);
		had.SetActive(ConfigOfGunBase.UserGunType.ContainsKey(gunId));
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			ChangeMenu.当前武器 = this;
			ChangeMenu.gunId = gunId;
			ShowMessage();
		}
	}
}
