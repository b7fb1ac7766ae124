using UnityEngine;

/// <summary>
/// 活跃度: a task row of the daily-activity page (HYDList sends it the task's index), and the
/// player's activity points today ("dayCount" of msg 59).
/// </summary>
public class HYDmes : MonoBehaviour
{
	public static int R_hyd;

	public UILabel dec;
	public UILabel _num;
	public GameObject hadDone;
	void GetAction(int k)
	{
		dec.text = HYDList.HList[k].desc;
		_num.text = HYDList.HList[k].point.ToString();
		hadDone.SetActive(HYDList.HList[k].isSuccess == 1);
	}
}
