using UnityEngine;

/// <summary>
/// 提示框: the buy and sell confirmation of the older shop in ChangeMenu; buytype keeps the chosen
/// currency (1 = 金砖, 2 = 钞票).
/// </summary>
public class popMes : MonoBehaviour
{
	public static int buytype;

	public void Shw(string text, int type)
	{
	}
}
