using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Sweep, arena, team challenge and territory map, against the server's stand-in. The arena's job test
/// stops where the mission would be loaded ("Loading" asked, no scene registered for it), its mission has a test of its
/// own; the team and territory tests play their fight's stage to a win.</summary>
public class ModesTests : ServerTest
{
	/// <summary>Logged in as device-1, with the request indicator and the popup of every scene.</summary>
	static void Begin()
	{
		LogInDevice1();
		Scenes.Common();
		Localization.language = "中文";
	}

	static string Popup() { return Find("PopupPanel/show/label").GetComponent<UILabel>().text; }

	static int Count(string text) { lock (Host.Log) return Host.Log.FindAll(l => l.Contains(text)).Count; }

	static List<GameObject> Children(Transform t)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (Transform c in t) list.Add(c.gameObject);
		return list;
	}

	static UIGrid Grid(string name, Transform parent)
	{
		UIPanel view = Scenes.Add<UIPanel>(name, parent);
		return Scenes.Add<UIGrid>("grid", view.transform);
	}

	// ---- sweep ----

	/// <summary>The base's stage choice (LevelSelect), opened.</summary>
	static LevelSelect Levels()
	{
		LevelSelect ls = Scenes.StagePanels(null);
		ls.gameObject.SetActive(true);
		Host.Run(2);
		return ls;
	}

	/// <summary>Picks a stage row as its button does, then the sweep's confirm and go buttons.</summary>
	static void Sweep(LevelSelect ls, int stage)
	{
		Children(ls.grid_gk.transform)[stage - 1].SendMessage("OnClick");
		ls.SendMessage("AskSd");
		ls.SendMessage("BeginSaoDang");
	}

	[Fact]
	public void SweepSpendsStaminaAndASweepForTheStageRewards()
	{
		Begin();
		LevelSelect ls = Levels();
		Assert.Equal(5, Children(ls.grid_gk.transform).Count);
		Assert.Equal("10", ls.Sdcs.text);
		Assert.False(ls.buttons[0].activeSelf);      // stage 3, the current one, cannot be swept

		Sweep(ls, 2);
		Assert.Equal("地铁入口", ls.ask_desc.text);
		Assert.Equal("EXP:40", ls.ask_exp[0].text);
		Assert.Equal("x200", ls.ask_money[0].text);
		Assert.True(Host.RunUntil(() => ls.SDresult.activeSelf, 300));
		Assert.False(ls.askSD.activeSelf);
		Assert.False(ls.r_mokuai.activeSelf);          // stage 2 drops no part
		Assert.Equal(20, UserBo.ub.userPower);
		Assert.Equal(8200, UserBo.ub.userMoney);
		Assert.Equal(160, UserBo.ub.userExp);
		Assert.Equal(9, UserBo.ub.fireTime);
		Assert.Equal("9", ls.Sdcs.text);
	}

	[Fact]
	public void SweepRefusedForWantOfStamina()
	{
		Begin();
		LevelSelect ls = Levels();
		// 25 stamina at 5 a sweep: five sweeps, the server taking its stamina each time.
		for (int i = 1; i <= 5; i++)
		{
			Sweep(ls, 1);
			Assert.True(Host.RunUntil(() => UserBo.ub.userPower == 25 - 5 * i, 300));
			ls.SendMessage("CloseSaoDang");
		}
		Sweep(ls, 1);
		Host.Run(3);
		Assert.Equal("体力不够扫荡。", Popup());
		Assert.False(ls.SDresult.activeSelf);
		Assert.Equal(5, Count("SendMSG_127"));
		Assert.Equal(5, UserBo.ub.fireTime);
		Assert.Equal(8000 + 5 * 150, UserBo.ub.userMoney);
	}

	// ---- the base scene's hub (CreatBuilding) and the older menu (ChangeMenu) ----

	/// <summary>CreatBuilding as the base scene holds it, with its ShowPanelControl over the given panels.</summary>
	static CreatBuilding Hub(params GameObject[] panels)
	{
		HadBuildList.HList.Clear();
		MessionControl.back_type = 0;
		ShowPanelControl.ShowName(string.Empty);
		Scenes.Add<AudioSource>("Audio");
		CreatBuilding cb = Scenes.Add<CreatBuilding>("CreatBuilding", null, false);
		Transform t = cb.transform;
		cb.buildings = new GameObject[0];
		cb.CreatButton = Scenes.Obj("creat", t);
		cb.HuoDongButton = Scenes.Obj("huodong", t);
		cb.backButton = Scenes.Add<BoxCollider>("back", Scenes.Obj("backbar", t).transform).gameObject;
		cb.HadUpShow = Scenes.Obj("HadUpShow", t, false);
		Scenes.Add<UILabel>("Mes", cb.HadUpShow.transform);
		cb.buildP = Scenes.Obj("buildP", t).transform;
		cb.texiao = Scenes.Obj("texiao", t);
		cb.xszd = Scenes.Obj("xszd", t, false);
		cb.button_up = Scenes.Obj("up", t);
		cb.button_dec = Scenes.Obj("dec", t);
		cb.button_sell = Scenes.Obj("sell", t);
		cb.button_speed = Scenes.Obj("speed", t);
		cb.button_squad = Scenes.Obj("squad", t);
		cb.button_pvp = Scenes.Obj("pvp", t);
		cb.button_forge = Scenes.Obj("forge", t);
		cb.button_sweep = Scenes.Obj("sweep", t);
		cb.gameObject.SetActive(true);
		Scenes.Add<ShowPanelControl>("ShowPanel").panels = panels;
		Host.Run(2);
		return cb;
	}

	/// <summary>The older menu, on its PVP page, with the Dipan panels; its Start_Click starts team and territory fights
	/// with the player's loadout (UserGuns, from msg 102), ChangeWeaponMenu's hands left empty.</summary>
	static ChangeMenu Menu(params GameObject[] dipanPanels)
	{
		ChangeMenu.nowPageTag = "PVP";
		ChangeWeaponMenu.zhushouId = ChangeWeaponMenu.fushouId = 0;
		ChangeMenu cm = Scenes.Add<ChangeMenu>("ChangeMenu", null, false);
		Transform t = cm.transform;
		cm.dataMes = Scenes.Add<UILabel>("dataMes", t);
		cm.ChangeGun = Scenes.Obj("ChangeGun", t);
		cm.weapon_Equip = new[] { Scenes.Obj("equip0", t) };
		cm.D3camare = Scenes.Obj("D3camera", t);
		cm.SP = Scenes.Add<SpringPanel>("guns", t);
		cm.Dipan_ = Scenes.Obj("Dipan", t);
		cm.Dipan_.AddComponent<DiPanControl>().panels = dipanPanels;
		cm.gameObject.SetActive(true);
		Host.Run(2);
		return cm;
	}

	/// <summary>Until the mission is loaded: its msg 10 answered and "Loading" asked.</summary>
	static void UntilLoading()
	{
		bool ok = Host.RunUntil(() => Application.loadedLevelName == "Loading", 600);
		if (!ok) lock (Host.Log) throw new Exception("no Loading:\n" + string.Join("\n", Host.Log.GetRange(Math.Max(0, Host.Log.Count - 15), Math.Min(15, Host.Log.Count))));
	}

	// ---- arena ----

	static Jingjipaiming ArenaPanel()
	{
		Jingjipaiming jj = Scenes.Add<Jingjipaiming>("PVP_JJpm", null, false);
		jj.grid = Grid("list", jj.transform);
		jj.lastTimeLable = Scenes.Add<UILabel>("lastTime", jj.transform);
		Jingjiitem row = Scenes.Obj("row").AddComponent<Jingjiitem>();
		row._rank = Scenes.Add<UILabel>("rank", row.transform);
		row._name = Scenes.Add<UILabel>("name", row.transform);
		row._junxian = Scenes.Add<UISprite>("junxian", row.transform);
		jj.item = Scenes.Prefab(row.gameObject);
		return jj;
	}

	[Fact]
	public void ArenaRanksThenAFightStarts()
	{
		Begin();
		Jingjipaiming jj = ArenaPanel();
		CreatBuilding cb = Hub(jj.gameObject);
		cb.JingJi();
		Assert.True(Host.RunUntil(() => jj.gameObject.activeSelf, 300));
		Host.Run(2);

		// The players and the arena's rivals, best first, one row each.
		List<GameObject> rows = Children(jj.grid.transform);
		Assert.True(rows.Count > 9);
		Assert.Equal(Arena.arenaList.Count, rows.Count);
		for (int i = 0; i < rows.Count; i++)
		{
			Jingjiitem row = rows[i].GetComponent<Jingjiitem>();
			Assert.Equal((i + 1).ToString(), row._rank.text);
			Assert.Equal(Arena.arenaList[i].userName, row._name.text);
			Assert.Equal(JunXian.junxian[Arena.arenaList[i].userLv].rankId.ToString(), row._junxian.spriteName);
		}
		Assert.Contains(Arena.arenaList, a => a.userName == "勇士01" && a.userLv == 5);
		Assert.InRange(Jingjipaiming.lastTime, 0, 7 * 86400);
		Assert.EndsWith("Day", jj.lastTimeLable.text.Split(' ')[0]);
		Assert.False(cb.CreatButton.activeSelf);

		jj.SendMessage("StartPlay");
		UntilLoading();
		Assert.Equal(1, Count("_type:    8_uId"));
		Assert.Equal(8, MessionControl.attackType);
		Assert.Equal(20800001, MessionControl.StartType);
		Assert.Equal("10801001", Loading.SceneName);
	}

	/// <summary>
	/// Scene "10801001" as the arena plays it: the stage's player and HUD with a PvpResult result panel, and
	/// MissionPVP in place of the story mission: one zombie a stop on a circuit of two stops (yidongcunt 1), a path
	/// from each stop to the other.
	/// </summary>
	static MissionPVP PvpLevel()
	{
		Scenes.JianMieLevel(false);
		GameObject.Find("Mession").SetActive(false);
		MessionControl mc = GameObject.Find("UIControl").GetComponent<MessionControl>();
		PvpResult result = Scenes.Add<PvpResult>("PvpResult", mc.transform, false);
		result.mess = new[] { Scenes.Add<UILabel>("time", result.transform), Scenes.Add<UILabel>("kills", result.transform), Scenes.Add<UILabel>("rank", result.transform) };
		mc.ResultObj = result.gameObject;
		MissionPVP m = Scenes.Add<MissionPVP>("PVP");
		m.yidongcunt = 1;
		m.EnemyNum = 1;
		m.MonsterCunt = 1;
		m.missionType = 2;
		m.mypoint = Scenes.Obj("mypoint", m.transform).transform;
		Transform[][] stops = new Transform[2][];
		Transform[][] paths = new Transform[2][];
		for (int stop = 0; stop < 2; stop++)
		{
			CreatPoint p = Scenes.Add<CreatPoint>("point" + stop, m.transform);
			p.transform.position = new Vector3(0, 0, stop * 20 + 15);
			p.tager = m.gameObject;
			stops[stop] = new[] { p.transform };
			paths[stop] = new Transform[3];
			for (int i = 0; i < 3; i++)
			{
				paths[stop][i] = Scenes.Obj("path" + stop + "_" + i, m.transform).transform;
				paths[stop][i].position = new Vector3(0, 0, stop == 0 ? i * 10 : 20 - i * 10);
			}
		}
		m.points = stops[0];
		m.points2 = stops[1];
		m.point1 = paths[0];
		m.point2 = paths[1];
		return m;
	}

	/// <summary>
	/// The arena is a circuit: after its last stop the player goes round to the first again (JMcunt back to 0),
	/// a stop's countdown brings one more batch when its zombies outlive it, and the fight goes on until the
	/// player falls; PvpResult then shows the time survived, the kills and the rank. Zombies die through
	/// EnemyControl.GetHert, as a hit on them does.
	/// </summary>
	[Fact]
	public void ArenaGoesRoundItsCircuitUntilThePlayerFalls()
	{
		Begin();
		MissionPVP pvp = null;
		Host.RegisterScene("Loading", Scenes.LoadingLevel);
		Host.RegisterScene("10801001", () => pvp = PvpLevel());
		Jingjipaiming jj = ArenaPanel();
		Hub(jj.gameObject).JingJi();
		Assert.True(Host.RunUntil(() => jj.gameObject.activeSelf, 300));
		jj.SendMessage("StartPlay");
		Assert.True(Host.RunUntil(() => pvp != null && MessionControl.hadstart, 1500));

		int kills = 0;
		bool round = Host.RunUntil(() =>
		{
			if (kills < 2) foreach (GameObject z in pvp.Obj) if (z != null && z.GetComponent<EnemyControl>().Life > 0) { z.SendMessage("GetHert", "100000_body"); kills++; }
			return kills == 2 && pvp.JMcunt == 0 && pvp.Obj.Count == 1;
		}, 3000);
		Assert.True(round, "JMcunt " + pvp.JMcunt + " after " + kills + " kills");
		Assert.True(pvp.enabled);
		// The stop's countdown started on arriving, 20*60 frames at 60 a second: its zombie outlives it and one more
		// batch comes.
		Host.Run(850);
		Assert.Single(pvp.Obj);
		Assert.True(Host.RunUntil(() => pvp.Obj.Count == 2, 250));

		GameObject.FindWithTag("Player").SendMessage("OnHert", UserBo.ub.userMaxHp + "_zhua");
		Assert.True(Host.RunUntil(() => Logged("DealMSG11"), 300));
		PvpResult result = GameObject.Find("UIControl/PvpResult").GetComponent<PvpResult>();
		Assert.True(Host.RunUntil(() => result.mess[2].text != "", 300));
		Assert.Equal(MessionControl.use_time_show, result.mess[0].text);
		Assert.Equal("2", result.mess[1].text);
		// Ranked by the fight's own score (100000 a kill): above every rival.
		Assert.Equal("1", result.mess[2].text);
	}

	// ---- team challenge ----

	static Team3rd Team(CreatBuilding cb, GameObject skill)
	{
		Team3rd t3 = Scenes.Add<Team3rd>("PVP_T_3rd", null, false);
		Transform t = t3.transform;
		t3.All = cb;
		t3.mes = Scenes.Obj("matching", t, false);
		t3.skill = skill;
		t3.pLabel = Scenes.Add<UILabel>("label", Scenes.Obj("main", t).transform);
		t3.buttonLabel = new UILabel[3];
		t3.names = new UILabel[3];
		t3.guankaName = new UILabel[3];
		for (int i = 0; i < 3; i++)
		{
			t3.buttonLabel[i] = Scenes.Add<UILabel>("label", Scenes.Obj("seat" + i, t).transform);
			t3.names[i] = Scenes.Add<UILabel>("name" + i, t);
			t3.guankaName[i] = Scenes.Add<UILabel>("stage" + i, t);
		}
		t3.desc = Scenes.Add<UILabel>("desc", t);
		return t3;
	}

	static CityShow Cities(CreatBuilding cb, Team3rd t3)
	{
		CityShow cs = Scenes.Add<CityShow>("PVP_T_citys", null, false);
		cs.grid = Grid("list", cs.transform);
		TeamItem row = Scenes.Obj("city").AddComponent<TeamItem>();
		row.All = cb;
		row.t3d = t3;
		row.name = Scenes.Add<UILabel>("name", row.transform);
		row.desc = Scenes.Add<UILabel>("desc", row.transform);
		row.lv = Scenes.Add<UILabel>("lv", row.transform);
		row.icon = Scenes.Add<UITexture>("icon", row.transform);
		cs.item = Scenes.Prefab(row.gameObject);
		return cs;
	}

	static TeamOwn OwnTeams(CreatBuilding cb)
	{
		TeamOwn own = Scenes.Add<TeamOwn>("PVP_T_own", null, false);
		own.grid = Grid("list", own.transform);
		TeamOwnItem row = Scenes.Obj("team").AddComponent<TeamOwnItem>();
		row.All = cb;
		row.icon = Scenes.Add<UITexture>("icon", row.transform);
		row._name = Scenes.Add<UILabel>("name", row.transform);
		row._time = Scenes.Add<UILabel>("time", row.transform);
		row._lv = Scenes.Add<UILabel>("lv", row.transform);
		row.state = Scenes.Add<UILabel>("state", row.transform);
		row.objs = new[] { Scenes.Obj("bg", row.transform), Scenes.Add<UILabel>("note", row.transform, false).gameObject };
		own.item = Scenes.Prefab(row.gameObject);
		return own;
	}

	static FriendShow Friends(Team3rd t3)
	{
		FriendShow fs = Scenes.Add<FriendShow>("FriendShow", null, false);
		fs.grid = Grid("list", fs.transform);
		FriendItem row = Scenes.Obj("friend").AddComponent<FriendItem>();
		row.T3rd = t3;
		row._name = Scenes.Add<UILabel>("name", row.transform);
		row._lv = Scenes.Add<UILabel>("lv", row.transform);
		row._junxian = Scenes.Add<UISprite>("junxian", row.transform);
		row.state = new[] { Scenes.Obj("join", row.transform), Scenes.Obj("joined", row.transform) };
		fs.item = Scenes.Prefab(row.gameObject);
		return fs;
	}

	/// <summary>The base scene's team panels and its friend list (the hub and its owner CreatBuilding set on them).</summary>
	static (CreatBuilding, Team3rd, CityShow, TeamOwn, FriendShow) TeamPanels(GameObject skill)
	{
		Team3rd t3 = Team(null, skill);
		CityShow cs = Cities(null, t3);
		TeamOwn own = OwnTeams(null);
		FriendShow fs = Friends(t3);
		CreatBuilding cb = Hub(t3.gameObject, cs.gameObject, own.gameObject, fs.gameObject);
		t3.All = cb;
		cs.item.GetComponent<TeamItem>().All = cb;
		own.item.GetComponent<TeamOwnItem>().All = cb;
		return (cb, t3, cs, own, fs);
	}

	[Fact]
	public void TeamStartsThenItIsInTheOwnTeams()
	{
		Begin();
		Scenes.RegisterMissionScenes();
		SocketSend.SendMSG_120(UserBo.ub.userId);   // the base's goals, as the base scene holds them
		Assert.True(Host.RunUntil(() => SocketReceive.result, 300));
		GameObject skill = Scenes.Obj("skill", null, false);
		var (cb, t3, cs, _, fs) = TeamPanels(skill);
		cb.Citys();
		Host.Run(3);
		List<GameObject> cities = Children(cs.grid.transform);
		Assert.Equal(2, cities.Count);
		GameObject city = cities.Find(c => c.GetComponent<TeamItem>().ID == 2);
		Assert.Equal("北区医院", city.GetComponent<TeamItem>().name.text);

		city.SendMessage("GoInCity");
		Host.Run(2);
		Assert.True(t3.gameObject.activeSelf);
		Assert.Equal("勇士01", t3.names[0].text);
		Assert.Equal("邀请加入", t3.buttonLabel[1].text);
		Assert.Equal("自动匹配", t3.pLabel.text);
		Assert.Equal(new[] { "医院地下室", "高速公路", "港口码头" }, Array.ConvertAll(t3.guankaName, l => l.text));

		// Two seats empty: the server matches two players by level.
		t3.SendMessage("StartClick");
		Assert.True(Host.RunUntil(() => t3.pLabel.text == "开 始", 300));
		Assert.False(t3.mes.activeSelf);
		Assert.All(t3.playerId, id => Assert.NotEqual(0, id));
		Assert.Equal("踢出", t3.buttonLabel[2].text);
		int[] matched = (int[])t3.playerId.Clone();

		// The third seat's player kicked and matched again beside the second; then both kicked: the next
		// match leaves no one out, so the same two players come back.
		t3.SendMessage("JoinLocation", 3);
		t3.SendMessage("StartClick");
		Assert.True(Host.RunUntil(() => t3.pLabel.text == "开 始", 300));
		t3.SendMessage("JoinLocation", 2);
		t3.SendMessage("JoinLocation", 3);
		t3.SendMessage("StartClick");
		Assert.True(Host.RunUntil(() => t3.pLabel.text == "开 始", 300));
		Assert.Equal(matched, t3.playerId);

		// The third seat's player kicked, a friend invited into it from the friend list (msg 18): back on the team panel.
		t3.SendMessage("JoinLocation", 3);
		Assert.Equal("邀请加入", t3.buttonLabel[2].text);
		t3.SendMessage("JoinLocation", 3);
		Assert.True(Host.RunUntil(() => fs.gameObject.activeSelf && fs.grid.transform.childCount == 1, 300));
		fs.grid.transform.GetChild(0).SendMessage("JoinTo");
		Assert.True(Host.RunUntil(() => t3.gameObject.activeSelf, 300));
		Assert.False(fs.gameObject.activeSelf);
		Assert.Equal("战友02", t3.names[2].text);
		Assert.Equal("踢出", t3.buttonLabel[2].text);

		// Full: the skill panel, whose start button is the older menu's Start_Click, with the player's loadout.
		t3.SendMessage("StartClick");
		Assert.True(skill.activeSelf);
		Assert.Equal(new[] { 2, 10001, 9, 6, t3.playerId[1], 7, 10002, 8 }, ChangeMenu.gameID);
		Menu().SendMessage("Start_Click");
		UntilLoading();
		Assert.Equal(1, Count("_type:    9_uId"));
		Assert.Equal(9, MessionControl.attackType);
		Assert.Equal("10802001", Loading.SceneName);
		Assert.Equal(6, ZembinList.Zoms[0].queue);
		Assert.Equal(new[] { 1001, 1002 }, PlayerControl.GUNID);
		Assert.Equal(new[] { 1, 2 }, PlayerControl.GUNTYPE);

		// The seat's stage (6) played and won: its rewards shown and given.
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "10802001" && MessionControl.hadstart, 1500));
		MissionsTests.ShootAllInTheHead(GameObject.Find("Mession").GetComponent<MessionJianMie>());
		Assert.True(Host.RunUntil(() => Logged("DealMSG11"), 300));
		Assert.Equal("80", Find("UIControl/Result/mainText0").GetComponent<UILabel>().text);
		Assert.Equal("400", Find("UIControl/Result/mainText1").GetComponent<UILabel>().text);
		Assert.Equal(8400, UserBo.ub.userMoney);
		lock (Host.Log) Assert.Empty(Host.Log.FindAll(l => l.StartsWith("ERROR")));

		// Back in the base: the team is among the player's own teams, his seat played; its seats shown by ChaKan.
		Scenes.Common();
		var (cb2, t3b, _, own, _) = TeamPanels(Scenes.Obj("skill", null, false));
		cb2.Tuandui();
		Assert.True(Host.RunUntil(() => own.gameObject.activeSelf, 300));
		Host.Run(2);
		List<GameObject> teams = Children(own.grid.transform);
		Assert.Single(teams);
		TeamOwnItem item = teams[0].GetComponent<TeamOwnItem>();
		Assert.Equal("北区医院", item._name.text);
		Assert.Equal("10", item._lv.text);
		Assert.Equal("未完成", item.state.text);
		Assert.Equal("等待队友完成", item.objs[1].GetComponent<UILabel>().text);
		teams[0].SendMessage("ChaKan");
		Assert.True(Host.RunUntil(() => t3b.gameObject.activeSelf, 300));
		Assert.Equal("chakan", Team3rd.nowtype);
		Assert.Equal(new[] { "勇士01", t3.playerName[1], "战友02" }, Array.ConvertAll(t3b.names, l => l.text));
		Assert.Equal(3, Team3rd.U3B.Count);
		Assert.False(t3b.pLabel.transform.parent.gameObject.activeSelf);
	}

	// ---- territory map ----

	static WordMap Map()
	{
		WordMap wm = Scenes.Add<WordMap>("maps", null, false);
		Transform t = wm.transform;
		wm.cubes = Scenes.Obj("cubes", t).transform;
		mapItem tile = Scenes.Obj("tile").AddComponent<mapItem>();
		tile.maps = wm;
		tile.gameObject.AddComponent<BoxCollider>().enabled = false;
		tile.part = tile.gameObject.AddComponent<ParticleSystem>();
		tile._level = Scenes.Add<UILabel>("level", tile.transform);
		tile._time = Scenes.Add<UILabel>("time", tile.transform);
		tile._name = Scenes.Add<UILabel>("name", tile.transform);
		wm.cubeitem = Scenes.Prefab(tile.gameObject);
		wm.mapobjs = Scenes.Obj("mapobjs", null, false);
		wm.map = Scenes.Add<TweenPosition>("map", t);
		wm.camerap = Scenes.Add<TweenPosition>("camera", Scenes.Obj("pivot", t).transform);
		wm.Cpoint = Scenes.Obj("Cpoint", t).transform;
		wm.JINGGONG = Scenes.Obj("JINGGONG", t, false);
		wm.XIUZHENG = Scenes.Obj("XIUZHENG", t, false);
		wm.LEVELUP = Scenes.Obj("LEVELUP", t, false);
		wm.close = Scenes.Obj("close", t, false);
		wm.backbutton = Scenes.Obj("back", t);
		wm.mesShow = Scenes.Obj("mesShow", t, false);
		wm._jg_name = Scenes.Add<UILabel>("jg_name", wm.JINGGONG.transform);
		wm._jg_username = Scenes.Add<UILabel>("jg_username", wm.JINGGONG.transform);
		wm._jg_dec = Scenes.Add<UILabel>("jg_dec", wm.JINGGONG.transform);
		wm._jg_rewarddec = Scenes.Add<UILabel>("jg_rewarddec", wm.JINGGONG.transform);
		wm._xz_name = Scenes.Add<UILabel>("xz_name", wm.XIUZHENG.transform);
		wm._xz_statue = Scenes.Add<UILabel>("xz_statue", wm.XIUZHENG.transform);
		wm._xz_lasttime = Scenes.Add<UILabel>("xz_lasttime", wm.XIUZHENG.transform);
		wm._xz_level = Scenes.Add<UILabel>("xz_level", wm.XIUZHENG.transform);
		wm._xz_rewarddec = Scenes.Add<UILabel>("xz_rewarddec", wm.XIUZHENG.transform);
		wm._xz_needTime = Scenes.Add<UILabel>("xz_needTime", wm.XIUZHENG.transform);
		wm._up_name = Scenes.Add<UILabel>("up_name", wm.LEVELUP.transform);
		wm._up_level = Scenes.Add<UILabel>("up_level", wm.LEVELUP.transform);
		wm._up_num = Scenes.Add<UILabel>("up_num", wm.LEVELUP.transform);
		wm._up_time = Scenes.Add<UILabel>("up_time", wm.LEVELUP.transform);
		wm._up_gold = Scenes.Add<UILabel>("up_gold", wm.LEVELUP.transform);
		return wm;
	}

	/// <summary>From the older menu's territory button to the map shown around the player's territories.</summary>
	static (ChangeMenu, WordMap) OpenMap()
	{
		WordMap wm = Map();
		ChangeMenu cm = Menu(wm.gameObject);
		wm.All = cm.gameObject;
		cm.Territory();
		Assert.True(Host.RunUntil(() => wm.gameObject.activeSelf, 300));
		Host.Run(2);
		wm.SendMessage("ShowCube", "true");
		Host.Run(130);
		return (cm, wm);
	}

	static mapItem Tile(WordMap wm, int id)
	{
		return Children(wm.cubes).Find(g => g.GetComponent<mapItem>().ID == id).GetComponent<mapItem>();
	}

	[Fact]
	public void MapThenATerritorysDetailThenAnAttack()
	{
		Begin();
		var (cm, wm) = OpenMap();
		Assert.Equal(1, WordMap.nowID);
		Assert.Equal(7, Children(wm.cubes).Count);
		// The held centre and its ring of neighbours rise; the centre reinforces, the ring may be attacked.
		mapItem centre = Tile(wm, 1);
		Assert.True(centre.gameObject.activeSelf);
		Assert.Equal("市中心", centre._name.text);
		Assert.Equal(5, centre.status);
		Assert.Equal("加强防守", centre._time.text);
		mapItem east = Tile(wm, 2);
		Assert.True(east.gameObject.activeSelf);
		Assert.Equal("东区", east._name.text);
		Assert.True(east.collider.enabled);

		centre.SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => wm.XIUZHENG.activeSelf, 300));
		Assert.Equal("市中心", wm._xz_name.text);
		Assert.Equal("5我方占领", wm._xz_statue.text);
		Assert.Equal("1", wm._xz_level.text);
		Assert.Equal("每小时钞票x200", wm._xz_rewarddec.text);
		wm.SendMessage("CloseItem", "XIUZHENG");

		east.SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => wm.JINGGONG.activeSelf, 300));
		Assert.Equal("东区", wm._jg_name.text);
		Assert.Equal("东区据点，占领后定时产出钞票。", wm._jg_dec.text);
		Assert.Equal(string.Empty, wm._jg_username.text);

		// Attack: the loadout panel, whose start button is the menu's Start_Click: msg 603, then msg 10.
		wm.SendMessage("GoinGame");
		Assert.True(wm.mesShow.activeSelf);
		Assert.Equal(new[] { 0, 10001, 10, 2, 0, 0, 0, 0 }, ChangeMenu.gameID);
		cm.SendMessage("Start_Click");
		UntilLoading();
		Assert.True(Logged("DealMSG603"));
		Assert.Equal(1, Count("_type:    10_uId"));
		Assert.Equal(10, MessionControl.attackType);
		Assert.Equal("10801002", Loading.SceneName);
		Assert.Equal(2, MessionControl.StartType);

		// Back on the map, the territory is under attack, its time running.
		Scenes.Common();
		(cm, wm) = OpenMap();
		Assert.Equal(2, TerritoryInfo.UserTerritory[2].status);
		Assert.Equal(2, Tile(wm, 2).status);
		Assert.InRange(TerritoryInfo.UserTerritory[2].time, 3500, 3600);
		Assert.Equal(ConventTime.ConTime(TerritoryInfo.UserTerritory[2].time), Tile(wm, 2)._time.text);

		// An attack on 东南区 (3) played (its stage 3) and won: the stage's rewards shown and given, and msg 11 names the
		// territory, now the player's.
		Scenes.RegisterMissionScenes();
		SocketSend.SendMSG_120(UserBo.ub.userId);   // the base's goals, as the base scene holds them
		Assert.True(Host.RunUntil(() => SocketReceive.result, 300));
		Tile(wm, 3).SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => wm.JINGGONG.activeSelf, 300));
		wm.SendMessage("GoinGame");
		cm.SendMessage("Start_Click");
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "10801003" && MessionControl.hadstart, 1500));
		Assert.Equal(3, ZembinList.Zoms[0].queue);
		MissionsTests.ShootAllInTheHead(GameObject.Find("Mession").GetComponent<MessionJianMie>());
		Assert.True(Host.RunUntil(() => Logged("DealMSG11"), 300));
		Assert.True(Logged("_dipanId::3 "));
		Assert.Equal("50", Find("UIControl/Result/mainText0").GetComponent<UILabel>().text);
		Assert.Equal("250", Find("UIControl/Result/mainText1").GetComponent<UILabel>().text);
		Assert.Equal(8250, UserBo.ub.userMoney);
		Scenes.Common();
		(_, wm) = OpenMap();
		Assert.Equal(5, Tile(wm, 3).status);
		Assert.Equal("加强防守", Tile(wm, 3)._time.text);
	}

	/// <summary>A territory goes up a level for payGold a level in gold, and is refused once the gold is short.</summary>
	[Fact]
	public void TerritoryUpgradeCostsGoldAndIsRefusedWithoutIt()
	{
		Begin();
		var (_, wm) = OpenMap();
		Tile(wm, 1).SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => wm.XIUZHENG.activeSelf, 300));
		wm.SendMessage("XiuZheng");
		Assert.Equal("1", wm._up_level.text);
		Assert.Equal("20", wm._up_gold.text);

		// 200 gold: levels 2 to 5 for 20 + 40 + 60 + 80.
		for (int level = 2; level <= 5; level++)
		{
			wm.SendMessage("UpItem");
			string want = level.ToString();
			Assert.True(Host.RunUntil(() => wm._up_level.text == want, 300));
			Assert.Equal((20 * level).ToString(), wm._up_gold.text);
		}
		// The next level costs 100 and none is left: no answer, so the request times out and the panel stays.
		ShuJuQingQiu.CiShu = 2;
		wm.SendMessage("UpItem");
		Assert.True(Host.RunUntil(() => !ShuJuQingQiu.quan_.activeSelf, 300));
		Assert.Equal("5", wm._up_level.text);
		wm.SendMessage("CloseItem", "LEVELUP");
		Tile(wm, 1).SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => wm.XIUZHENG.activeSelf, 300));
		Assert.Equal(5, WordMap.Ter.difficulty);
		Assert.Equal(100, WordMap.Ter.payGold);
	}
}
