using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The main menu and story stages, against the server's stand-in.</summary>
public class MissionsTests : ServerTest
{
	static void Fail(string what) { lock (Host.Log) throw new Exception(what + "\n" + string.Join("\n", Host.Log)); }

	static void Until(Func<bool> done, string what, int frames = 3000)
	{
		if (!Host.RunUntil(done, frames)) Fail(what);
	}

	/// <summary>What the first scene leaves (language, "Audio"), the request indicator and popup, the scenes registered.</summary>
	static void Scene()
	{
		Localization.language = "中文";
		MessionControl.back_type = 0;
		Scenes.RegisterMissionScenes();
		Host.RegisterScene("map", Scenes.Map);
		Scenes.Common();
		UnityEngine.Object.DontDestroyOnLoad(Scenes.Add<AudioSource>("Audio"));
	}

	/// <summary>The main menu's MainMenu with the request indicator and popup, the mission scenes registered.</summary>
	static MainMenu Menu()
	{
		Scene();
		MainMenu menu = Scenes.Add<MainMenu>("Menu");
		Host.Run(2);
		return menu;
	}

	static void NoErrors() { lock (Host.Log) { string e = string.Join("\n", Host.Log.FindAll(l => l.StartsWith("ERROR") || l.StartsWith("WARNING"))); if (e.Length > 0) Fail("errors:\n" + e + "\n----"); } }

	static int CountLogged(string text) { lock (Host.Log) return Host.Log.FindAll(l => l.Contains(text)).Count; }

	/// <summary>
	/// Plays the loaded JianMie stage: each zombie is shot once in the head (no physics: through
	/// ColliderHert.BeHert, as PlayerControl.Blood does on a raycast hit) until the result is shown.
	/// </summary>
	internal static void ShootAllInTheHead(MessionJianMie m)
	{
		HashSet<GameObject> shot = new HashSet<GameObject>();
		Until(() =>
		{
			foreach (GameObject z in m.Obj.ToArray())
			{
				if (z != null && shot.Add(z)) z.transform.Find("Collider_head").GetComponent<ColliderHert>().BeHert(50);
			}
			return Find("UIControl/Result") != null;
		}, "stage not finished", 6000);
	}

	[Fact]
	public void NewPlayerPlaysTheTutorial()
	{
		LogInDevice1();
		Host.DeviceId = "device-j5";
		SocketSend.SendMSG_101(Host.DeviceId, "新人五", "stand-in", "1.0");
		Until(() => SocketReceive.result, "no msg 101 reply", 500);
		SocketSend.SendMSG_102(Host.DeviceId);
		Until(() => SocketReceive.result && UserBo.ub.userName == "新人五", "no msg 102 reply", 500);
		Assert.Equal(0, JuQingList.List[0].isSuccess);
		int power = UserBo.ub.userPower;

		Menu().SendMessage("toPlay");
		Until(() => Application.loadedLevelName == "Loading", "no Loading");
		Assert.Equal(power - UserHpList.gameCostPower, UserBo.ub.userPower);
		Assert.Equal("10801001", Loading.SceneName);
		Assert.Equal(1, MessionControl.StartType);
		Assert.Equal(1, LevelSelect.nowID);
		Assert.Equal(30, LevelSelect.exp);
		Assert.Equal(150, LevelSelect.money);

		// The loading screen loads the stage, the stage closes it, the mission starts and the tutorial with it.
		Until(() => MessionControl.hadstart, "the mission did not start");
		Assert.Equal("10801001", Application.loadedLevelName);
		Assert.Null(Find("Loading"));
		Assert.Equal(3, ZembinList.Zoms.Count);
		Assert.Equal(2, GameObject.Find("Mession").GetComponent<MessionJianMie>().Obj.Count);
		Host.Run(2);
		Assert.True(Find("UIControl/Training/Train10") != null);
		Assert.Equal(0.01f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void PlayerPastTheGuideGoesToTheBase()
	{
		LogInDevice1();
		Menu().SendMessage("toPlay");
		Until(() => Application.loadedLevelName == "Loading", "no Loading");
		Assert.Equal("map", Loading.SceneName);
		Until(() => Application.loadedLevelName == "map" && Find("Loading") == null, "no base");
		Assert.True(Logged("DealMSG120"));
		Assert.NotNull(Find("UI Root/CreatBuilding"));
		Assert.Equal(10, TagetList.TList.Count);
		Assert.True(Loading.hadclose);
		NoErrors();
	}

	/// <summary>The base's stage choice after msg 120 (the base's goals in TagetList), on stage 3 (device-1's userDramaId).</summary>
	static ReadyInGame ChooseStage()
	{
		Scene();
		SocketSend.SendMSG_120(UserBo.ub.userId);
		Until(() => SocketReceive.result, "no msg 120 reply", 500);
		SocketReceive.result = false;
		LevelSelect ls = Scenes.StagePanels(Scenes.Obj("UI Root").transform);
		ls.gameObject.SetActive(true);
		Host.Run(2);
		Assert.Equal(3, LevelSelect.nowID);
		Assert.Equal(50, LevelSelect.exp);
		Assert.Equal(250, LevelSelect.money);
		ls.SendMessage("GoInGame");
		ReadyInGame ready = Find("UI Root/ReadyInGame").GetComponent<ReadyInGame>();
		Assert.Equal("加油站", ready.label_[0].text);
		return ready;
	}

	[Fact]
	public void StageWonGivesRewardsDropsAndTheNextStage()
	{
		LogInDevice1();
		ReadyInGame ready = ChooseStage();
		ready.SendMessage("ShowSkill");
		Until(() => Application.loadedLevelName == "10801003" && MessionControl.hadstart, "the stage did not start");
		Assert.Equal(20, UserBo.ub.userPower);
		// Both hands hold a gun (UserGuns), so the gun-switch buttons show.
		Assert.NotNull(Find("Player/HUD/huanqiang0"));

		// The reload skill (15) rebuilds the gun in hand and leaves the other hand's ammo as it was.
		PlayerControl player = Find("Player").GetComponent<PlayerControl>();
		Transform gun = player.animations;
		int offHand = player.savebullet[1];
		player.SendMessage("StartReload");
		Until(() => player.animations != gun, "the gun was not rebuilt");
		Assert.Equal(offHand, player.savebullet[1]);

		// A foot zone (life 1) hit once is spent: tagged DeadMan, it is no longer a target.
		MessionJianMie mession = GameObject.Find("Mession").GetComponent<MessionJianMie>();
		Until(() => mession.Obj.Count > 0, "no zombie");
		ColliderHert foot = mession.Obj[0].transform.Find("Collider_foot").GetComponent<ColliderHert>();
		foot.BeHert(1);
		Assert.Equal("DeadMan", foot.gameObject.tag);

		ShootAllInTheHead(mession);
		Until(() => Find("UIControl/Result/Drop/Grid/ListItem0") != null, "no drops shown");
		Assert.Equal(6, MessionControl.kill_num);
		Assert.Equal(6, MessionControl.headsoot);
		Assert.Equal("50", Find("UIControl/Result/mainText0").GetComponent<UILabel>().text);
		Assert.Equal("250", Find("UIControl/Result/mainText1").GetComponent<UILabel>().text);
		Assert.Equal("完成", Find("UIControl/Result/over_show1_1").GetComponent<UILabel>().text);
		Assert.Equal("1星模块", Find("UIControl/Result/Drop/Grid/ListItem0/Name").GetComponent<UILabel>().text);
		Assert.Equal("2", Find("UIControl/Result/Drop/Grid/ListItem0/Count").GetComponent<UILabel>().text);
		Assert.Equal(4, UserBo.ub.userDramaId);
		Assert.Equal(170, UserBo.ub.userExp);
		Assert.Equal(8250, UserBo.ub.userMoney);
		NoErrors();
		// The goal reached (5 head shots) is kept by the server: the base's goals (msg 120) show it.
		SocketSend.SendMSG_120(UserBo.ub.userId);
		Until(() => SocketReceive.result, "no msg 120 reply", 500);
		Assert.Equal(1, TagetList.TList[103].isSuccess);

		// "Next stage" on the result: Loading.NextGK enters stage 4 (msg 10) and loads it.
		Find("UIControl").SendMessage("NextMap");
		Until(() => Application.loadedLevelName == "10801004" && MessionControl.hadstart, "the next stage did not start");
		Assert.Equal(4, MessionControl.StartType);
		Assert.Equal(15, UserBo.ub.userPower);
		// Stage 4's rewards and goal, from the tables the stage choice reads, shown and sent for it.
		Assert.Equal(104, ResultShow.Tags[0]);
		ShootAllInTheHead(GameObject.Find("Mession").GetComponent<MessionJianMie>());
		Until(() => CountLogged("DealMSG11") == 2, "no result of stage 4");
		Assert.Equal("60", Find("UIControl/Result/mainText0").GetComponent<UILabel>().text);
		Assert.Equal("300", Find("UIControl/Result/mainText1").GetComponent<UILabel>().text);
		Assert.Equal(8550, UserBo.ub.userMoney);
		NoErrors();
	}

	[Fact]
	public void StaminaShortRefusesTheStage()
	{
		LogInDevice1();
		ReadyInGame ready = ChooseStage();
		// A stage past the one reached (5; device-1 is on 3) is refused, no stamina taken: five stage 3 entries after it.
		SocketSend.SendMSG_10_InGame(5, UserBo.ub.userId, 1, 0, 0, 0, 0, 0);
		for (int i = 0; i < 5; i++)
		{
			SocketSend.SendMSG_10_InGame(3, UserBo.ub.userId, 1, 0, 0, 0, 0, 0);
			Until(() => SocketReceive.result, "no msg 10 reply", 500);
			SocketReceive.result = false;
		}
		Assert.Equal(0, UserBo.ub.userPower);

		// The ready panel refuses without asking the server.
		lock (Host.Log) Host.Log.Clear();
		ready.SendMessage("ShowSkill");
		Host.Run(2);
		Assert.Equal("当前体力值不够。", Find("PopupPanel/show/label").GetComponent<UILabel>().text);
		Assert.False(Logged("SendMSG_10"));

		// Stamina counted up on this side only (MainMessage's regeneration): the server refuses, no stage loads.
		UserBo.ub.userPower = 25;
		ShuJuQingQiu.CiShu = 2;
		ready.SendMessage("ShowSkill");
		Until(() => Find("ShuJuQingQiu").GetComponent<UILabel>().text == "加载失败！！！", "no timeout", 500);
		Host.Run(30);
		Assert.Equal("", Application.loadedLevelName);

		// "Next stage" after a result, refused by the server: back to the base, the stage after not tried.
		MessionControl.back_type = 1;
		Application.LoadLevel("Loading");
		Until(() => Application.loadedLevelName == "Loading", "no Loading");
		ShuJuQingQiu.CiShu = 2;
		Until(() => Application.loadedLevelName == "map" && Find("Loading") == null, "not back to the base");
		Assert.Equal(4, LevelSelect.nowID);
		// The base has reopened the stage choice for it: back_type is spent, the menu's base button loads the base.
		Assert.Equal(0, MessionControl.back_type);
		Loading.SceneName = "map";
		Application.LoadLevel("Loading");
		Until(() => Application.loadedLevelName == "Loading", "no Loading");
		Until(() => Application.loadedLevelName == "map" && Find("Loading") == null, "not back to the base");
		Assert.Equal(4, LevelSelect.nowID);

		// "Next stage" with the stamina known to be short, straight to the base; msg 120 failing (network cut)
		// asks msg 120 again, not the stage after.
		MessionControl.back_type = 1;
		UserBo.ub.userPower = 0;
		MySocket.DicConnect();
		int asked = CountLogged("SendMSG_120");
		Application.LoadLevel("Loading");
		Until(() => Application.loadedLevelName == "Loading", "no Loading");
		ShuJuQingQiu.CiShu = 2;
		Until(() => CountLogged("SendMSG_120") == asked + 2, "msg 120 not asked again");
		Assert.Equal(5, LevelSelect.nowID);
		Connect();
		ShuJuQingQiu.CiShu = 60;
		Until(() => Application.loadedLevelName == "map" && Find("Loading") == null, "not back to the base");
		Assert.Equal(5, LevelSelect.nowID);
		Assert.Equal(0, MessionControl.back_type);
		Assert.Equal(2, CountLogged("SendMSG_10"));
		NoErrors();
	}

	[Fact]
	public void StageLostGivesNothing()
	{
		LogInDevice1();
		SocketSend.SendMSG_64(UserBo.ub.userId, 1, 1);
		Until(() => SocketReceive.result, "no msg 64 reply", 500);
		ReadyInGame ready = ChooseStage();
		ready.SendMessage("ShowSkill");
		Until(() => Application.loadedLevelName == "10801003" && MessionControl.hadstart, "the stage did not start");
		// A grenade of slot 1 thrown, as the skill bar counts it (Skills.GetSkillAction).
		Skills.AllSkillUsed[1] = 1;

		// Zombies' claws, as EnemyControl.AttactHert sends them: below 10% of life the game offers a
		// life for 12 gold (msg 84), then the next claw takes the whole life.
		GameObject player = GameObject.FindWithTag("Player");
		player.SendMessage("OnHert", (UserBo.ub.userMaxHp - 5) + "_zhua");
		GameObject buyLife = Find("Player/HUD/BuyLife");
		Assert.NotNull(buyLife);
		buyLife.SendMessage("SuerHF");
		Until(() => !buyLife.activeSelf, "no life bought", 500);
		Assert.Equal(UserBo.ub.userMaxHp, player.GetComponent<PlayerControl>().LIFE);
		Assert.Equal(188, UserBo.ub.userVRmb);
		Assert.Equal(1f, Time.timeScale);
		player.SendMessage("OnHert", UserBo.ub.userMaxHp + "_zhua");
		Until(() => Find("UIControl/Result") != null && Logged("DealMSG11"), "no result");
		Assert.Equal("0", Find("UIControl/Result/mainText0").GetComponent<UILabel>().text);
		Assert.True(Find("UIControl/Result/lose") != null);
		Assert.True(PopUp.ShowLD);
		Assert.Equal(3, UserBo.ub.userDramaId);
		Assert.Equal(120, UserBo.ub.userExp);
		Assert.Equal(20, UserBo.ub.userPower);
		Assert.Equal(188, UserBo.ub.userVRmb); // the server's count, by msg 11's userBo
		NoErrors();
		// The grenade that msg 11 reports used is taken off the slot.
		Skills.AllSkillUsed.Clear();
		SocketSend.SendMSG_60(UserBo.ub.userId);
		Until(() => SocketReceive.result, "no msg 60 reply", 500);
		Assert.Equal(2, SlotStatue.SList[1].count);
	}
}
