using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 任务界面控制: the mission HUD and state on the object tagged "UIControl". The mission scripts
/// read and write its counters, and call ShowTalk, DaoJiShi, GoNextShow, GameFinish and GameOver.
/// </summary>
public class MessionControl : MonoBehaviour
{
	public static int StartType;
	public static int attackType;
	public static int back_type;
	public static int kill_num;
	public static int fire_cunt;
	public static int hadhert;
	public static int headsoot;
	public static int use_life;
	public static int inzembine;
	public static int NPClife;
	public static int get_score;
	public static int xuebao;
	public static int shoulei;
	public static int baozou;
	public static int AutoFightTime;
	public static bool hadstart;
	public static bool gonextpoint;
	public static bool killedboss;
	public static float use_time;
	public static string use_time_show = string.Empty;
	public static List<AchievementList> Achieves = new List<AchievementList>();

	public UILabel mubiao;
	public GameObject close_;
	public GameObject MessionShow;
	public bool timeOver;
	public bool stopC;

	public IEnumerator ShowTalk(string keys)
	{
		yield return null;
	}

	public IEnumerator DaoJiShi(int seconds)
	{
		yield return null;
	}

	public void GoNextShow()
	{
	}

	public IEnumerator GameFinish()
	{
		yield return null;
	}

	public IEnumerator GameOver()
	{
		yield return null;
	}
}
