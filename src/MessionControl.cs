using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 任务界面控制: the mission HUD and state on the object tagged "UIControl". The mission scripts
/// read and write its counters, and call ShowTalk, DaoJiShi, GoNextShow, GameFinish and GameOver.
/// The mission starts (hadstart) once the loading screen that brought the scene has closed; it
/// ends with GameFinish (won) or GameOver (lost, or the player's life at 0): the result screen
/// (ResultObj: ResultShow and ItemDrop, or PvpResult in the arena) and msg 11 to the server. The
/// result's buttons BackMap and NextMap go back to the base or on to the next stage (back_type).
/// </summary>
public class MessionControl : MonoBehaviour
{
	public static int StartType;		//关卡 (story: queue 1-10; arena 20800001)
	public static int attackType;		//1 剧情 8 竞技场 9 组队 10 领地
	public static int back_type;		//结算后 0 回大本营 1 下一关
	public static int kill_num;
	public static int fire_cunt;
	public static int hadhert;
	public static int headsoot;
	public static int use_life;			//剩余生命 %
	public static int inzembine;		//漏过的丧尸
	public static int NPClife;			//幸存者生命 %
	public static int get_score;
	public static int xuebao;
	public static int shoulei;
	public static int baozou;
	public static int AutoFightTime;
	public static bool hadstart;
	public static bool gonextpoint;
	public static bool killedboss;
	public static float use_time;		//用时(秒), counted from the start
	public static string use_time_show = string.Empty;
	public static List<AchievementList> Achieves = new List<AchievementList>();

	public UILabel mubiao;				//任务目标
	public UILabel talk;				//对话
	public GameObject close_;			//前往下一个点的提示
	public GameObject MessionShow;
	public GameObject ResultObj;		//结算面板
	public bool timeOver;
	public bool stopC;

	private PlayerControl player;
	private GameObject loading;
	private bool over;
	private int win;
	private int usedAuto;
	private int countdowns;
	private int talks;

	void Start()
	{
		kill_num = fire_cunt = hadhert = headsoot = inzembine = get_score = xuebao = shoulei = baozou = 0;
		use_life = NPClife = 100;
		hadstart = gonextpoint = killedboss = false;
		use_time = 0;
		use_time_show = ConventTime.ConTime(0);
		Score.OldScore = 0;
		Achieves.Clear();
		foreach (AchievementList a in AchievementList.AList)
		{
			if (a.locationId == StartType) Achieves.Add(a);
		}
		if (GameInfo.DicGameInfo.ContainsKey(StartType)) mubiao.text = GameInfo.DicGameInfo[StartType].summary;
		GameObject p = GameObject.FindWithTag("Player");
		if (p != null) player = p.GetComponent<PlayerControl>();
		//关闭载入画面，关闭后任务开始
		loading = GameObject.Find("Loading");
		if (loading != null) loading.SendMessage("CloseThis");
	}

	//任务计时 (game time from the start to the end), and the end when the player's life is gone
	void Update()
	{
		if (over) return;
		if (!hadstart)
		{
			hadstart = loading == null || Loading.hadclose;
			if (!hadstart) return;
		}
		use_time += Time.deltaTime;
		use_time_show = ConventTime.ConTime((int)use_time);
		if (player != null && player.LIFE <= 0) StartCoroutine(GameOver());
	}

	/// <summary>Shows the lines of Talking.Talk named by keys ("S1_1H=S1_1W"), 3 s each; a newer talk cuts it off.</summary>
	public IEnumerator ShowTalk(string keys)
	{
		int me = ++talks;
		foreach (string key in keys.Split('='))
		{
			if (!Talking.Talk.ContainsKey(key)) continue;
			talk.text = Talking.Talk[key];
			talk.gameObject.SetActive(true);
			yield return new WaitForSeconds(3f);
			if (me != talks) yield break;
		}
		talk.gameObject.SetActive(false);
	}

	/// <summary>Counts frames down at 60 a second (20*60: 20 s) in game time; timeOver at 0. stopC, the end or a newer countdown ends it.</summary>
	public IEnumerator DaoJiShi(int frames)
	{
		int me = ++countdowns;
		stopC = false;
		timeOver = false;
		for (int left = frames; left > 0; left -= 60)
		{
			yield return new WaitForSeconds(1f);
			if (stopC || over || me != countdowns) yield break;
		}
		timeOver = true;
	}

	/// <summary>A stop is cleared: the countdown stops and the player moves on to the next one.</summary>
	public void GoNextShow()
	{
		stopC = true;
		close_.SetActive(true);
		gonextpoint = true;
	}

	public IEnumerator GameFinish()
	{
		return End(1);
	}

	public IEnumerator GameOver()
	{
		return End(0);
	}

	//结算：先算出目标完成情况，再把结果发给服务器
	IEnumerator End(int order)
	{
		if (over) yield break;
		over = true;
		hadstart = false;
		stopC = true;
		win = order;
		yield return new WaitForSeconds(1.5f);
		ResultObj.SetActive(true);
		if (attackType != 8) ResultObj.BroadcastMessage("GetResult", win);
		SendResult();
	}

	void SendResult()
	{
		string mession = string.Empty;
		for (int i = 0; i < Achieves.Count && i < ResultShow.states.Length; i++)
		{
			mession += (i > 0 ? "," : string.Empty) + Achieves[i].id + "_" + (win == 1 ? ResultShow.states[i] : 0);
		}
		string skill = string.Empty;
		foreach (KeyValuePair<int, int> s in Skills.AllSkillUsed)
		{
			skill += (skill.Length > 0 ? "," : string.Empty) + s.Key + "_" + s.Value;
		}
		int mingzhong = fire_cunt > 0 ? (int)(hadhert / (fire_cunt * 0.01f)) : 0;
		//领地战：进攻的领地（msg 603 发出的 ID）
		int dipan = attackType == 10 ? ChangeMenu.gameID[3] : 0;
		SocketSend.SendMSG_11_Result(StartType, UserBo.ub.userId, (int)(use_time * 1000), (short)attackType, (short)win, kill_num, fire_cunt, mingzhong, Score.OldScore, dipan, mession, skill, usedAuto);
		StartCoroutine(ShuJuQingQiu.QingQiu(gameObject, "HadResult"));
	}

	void HadResult(bool T)
	{
		if (!T)
		{
			PopupPanel.Ask(gameObject, "SendResult", "网络连接失败，是否重新连接？");
		}
		else if (attackType == 8)
		{
			ResultObj.BroadcastMessage("GetResult", (short)PvpResult.paiming);
		}
		else
		{
			ResultObj.BroadcastMessage("GetList");	//掉落
		}
	}

	//自动战斗按钮
	void AutoFightBt()
	{
		CameraControl.AutoFight = !CameraControl.AutoFight;
		if (CameraControl.AutoFight) usedAuto = 1;
	}

	//结算面板按钮：回大本营 / 下一关
	void BackMap()
	{
		back_type = 0;
		Time.timeScale = 1;
		Loading.SceneName = "map";
		Application.LoadLevel("Loading");
	}

	void NextMap()
	{
		back_type = 1;
		Time.timeScale = 1;
		Application.LoadLevel("Loading");
	}
}
