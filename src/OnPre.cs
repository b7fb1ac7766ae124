using UnityEngine;

/// <summary>
/// 商店枪械卡片: the gun card of the older shop in ChangeMenu, holding the card's gun and prices.
/// </summary>
public class OnPre : MonoBehaviour
{
	public int gunId;
	public int goldbuy_;
	public int moneybuy_;

	public void ShowMessage()
	{
	}
}
