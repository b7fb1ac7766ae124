using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The base, from the scene "map" (CreatBuilding.OnEnable after msg 120) against the server's
/// stand-in. There is no physics, so NGUI's raycast never finds a building under the pointer: the test
/// sends the building what a drag sends it (OnPress(true), OnDrag, OnPress(false), with the pointer at
/// Host.MousePosition over the aimed cell) and the clicks that a button's binding sends (OnClick).
/// </summary>
public class BaseTests : ServerTest
{
	static BuildTheMap btm;

	/// <summary>Enters the base as Loading does: msg 120, then the scene "map".</summary>
	static CreatBuilding EnterBase()
	{
		Host.RegisterScene("map", Scenes.Map);
		if (GameObject.Find("Audio") == null) UnityEngine.Object.DontDestroyOnLoad(Scenes.Add<AudioSource>("Audio").gameObject);
		Localization.language = "中文";
		Talking.xBuild = true; // the first scene's Talking with decorations (修饰建筑) on
		MessionControl.back_type = 0;
		Send(() => SocketSend.SendMSG_120(UserBo.ub.userId));
		Application.LoadLevel("map");
		Host.Step();
		btm = Find("Map").GetComponent<BuildTheMap>();
		return Find("UI Root/CreatBuilding").GetComponent<CreatBuilding>();
	}

	static void Send(Action send)
	{
		send();
		Assert.True(Host.RunUntil(() => SocketReceive.result, 500));
		SocketReceive.result = false;
	}

	/// <summary>Waits for the reply that ShuJuQingQiu waits for.</summary>
	static void Wait() { Assert.True(Host.RunUntil(() => !ShuJuQingQiu.quan_.activeSelf, 500)); }

	static void Click(GameObject g) { g.SendMessage("OnClick"); }

	static void Yes()
	{
		Host.Run(2);
		Click(Find("PopupPanel/show/yes"));
	}

	static string Popup() { Host.Run(2); return Find("PopupPanel/show/label").GetComponent<UILabel>().text; }

	static ColliderPut Built(string name) { return Find("Map/Builds/" + name + "(Clone)").GetComponent<ColliderPut>(); }

	static buildItem Item(string name)
	{
		foreach (string grid in new[] { "UI Root/CreatPanel/panel/grid", "UI Root/CreatPanel/panel2/grid2" })
		{
			GameObject g = Find(grid);
			if (g != null) foreach (Transform t in g.transform) if (t.GetComponent<buildItem>().nameT.text == name) return t.GetComponent<buildItem>();
		}
		return null;
	}

	/// <summary>A drag of building b onto cell (x, y): pressed where it stands, dragged over the cell, released.</summary>
	static void Drag(ColliderPut b, int x, int y)
	{
		Host.MousePosition = Camera.main.WorldToScreenPoint(b.transform.position);
		b.SendMessage("OnPress", true);
		Host.MousePosition = Camera.main.WorldToScreenPoint(btm.MapVec[x, y].transform.position);
		b.SendMessage("OnDrag");
		b.SendMessage("OnPress", false);
	}

	static HadBuildList Had(int buildId) { return HadBuildList.HList.Find(h => h.buildId == buildId); }

	[Fact]
	public void BuildMoveUpgradeSpeedUpAndSell()
	{
		LogInDevice1();
		foreach (JuQingList j in JuQingList.List.Values) j.isSuccess = 1; // a player past the base tutorial
		CreatBuilding cb = EnterBase();

		// The player starts with the base, level 1, restored on its cells.
		HadBuildList camp = Assert.Single(HadBuildList.HList);
		Assert.Equal((8001, 1, 9, 5), (camp.buildId, camp.buildLv, camp.longitude, camp.latitude));
		Assert.Equal(1, CreatBuilding.buildLv);
		ColliderPut baseB = Built("8001");
		Assert.Equal(btm.MapVec[9, 5].transform.localPosition, baseB.transform.localPosition);
		Assert.True(btm.MapVec[11, 7].hadbuild);
		Assert.Equal("0_19", btm.MapVec[0, 19].name);

		// Build an armory: the build menu, its item (10 gold), placed at (4,6), dragged to (2,10), confirmed (msg 121).
		Click(cb.CreatButton);
		Click(Item("军械库").gameObject);
		ColliderPut armory = Built("8004");
		Assert.Equal(new Vector2(4, 6), armory.nowVec);
		Drag(armory, 2, 10);
		Assert.True(armory.suerObj.activeSelf);
		Click(armory.suerObj.transform.Find("yes").gameObject);
		Wait();
		Assert.Equal(190, UserBo.ub.userVRmb);
		HadBuildList a = Had(8004);
		Assert.Equal((armory.ID, 1, 2, 10), (a.id, a.buildLv, a.longitude, a.latitude));
		Assert.InRange(a.buildTime, 1, 10);
		Assert.False(armory.hadbuild);

		// Its details while it is being built: the panel with the countdown.
		Click(armory.gameObject);
		cb.ButtonAction("dec");
		Assert.Equal("军械库 LV:1", Find("UI Root/DecPanel/name").GetComponent<UILabel>().text);
		cb.ButtonAction("closeDec");

		// Speed it up: one gold per started 30 s (msg 125).
		Click(armory.gameObject);
		cb.ButtonAction("speed");
		Assert.Equal("是否要花费1金砖加速建造？", Popup());
		Yes();
		Wait();
		Assert.True(armory.hadbuild);
		Assert.Equal(189, UserBo.ub.userVRmb);
		Assert.Equal(0, a.buildTime);

		// Move it: a click selects, a second lifts it, the drag to (5,9) and the release send msg 122, a click sets it down.
		Click(armory.gameObject);
		Click(armory.gameObject);
		Drag(armory, 5, 9);
		Wait();
		Click(armory.gameObject);
		Assert.True(btm.MapVec[6, 10].hadbuild);
		Assert.False(btm.MapVec[2, 10].hadbuild);

		// The armory cannot pass the base's level.
		Click(armory.gameObject);
		cb.ButtonAction("up");
		Assert.Equal("要想继续提升该建筑物等级请先升级大本营。", Popup());

		// Upgrade the base (2000 cash, msg 124), speed it up (60 s: 2 gold); its end raises the base and reloads the base.
		Click(baseB.gameObject);
		cb.ButtonAction("up");
		Assert.Equal("2000", Find("UI Root/UpPanel/money").GetComponent<UILabel>().text);
		Click(Find("UI Root/UpPanel/CanUp"));
		Wait();
		Assert.Equal(6000, UserBo.ub.userMoney);
		Assert.True(baseB.isUpdating);
		Click(baseB.gameObject);
		cb.ButtonAction("speed");
		Yes();
		Wait();
		Assert.Equal(187, UserBo.ub.userVRmb);
		Host.RegisterScene("Loading", Scenes.LoadingLevel);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "Loading", 200));
		Assert.Equal(2, CreatBuilding.buildLv);
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == "map" && Find("Map/Builds/8004(Clone)") != null, 500));
		cb = Find("UI Root/CreatBuilding").GetComponent<CreatBuilding>();
		btm = Find("Map").GetComponent<BuildTheMap>();
		Assert.Equal(2, Had(8001).buildLv);
		Assert.Equal((5, 9), (Had(8004).longitude, Had(8004).latitude));
		Assert.Equal(btm.MapVec[5, 9].transform.localPosition, Built("8004").transform.localPosition);

		// The armory's upgrade (2000 cash) runs out: level 2, and the armory is no longer upgrading.
		ColliderPut arm = Built("8004");
		Click(arm.gameObject);
		cb.ButtonAction("up");
		Click(Find("UI Root/UpPanel/CanUp"));
		Wait();
		Assert.Equal(4000, UserBo.ub.userMoney);
		Assert.True(Host.RunUntil(() => Had(8004).buildLv == 2, 5000));
		Assert.False(arm.isUpdating);

		// The base's upgrade (4000 cash) cancelled: the end of its countdown neither raises the base nor reloads it.
		Click(Built("8001").gameObject);
		cb.ButtonAction("up");
		Click(Find("UI Root/UpPanel/CanUp"));
		Wait();
		Click(Built("8001").gameObject);
		cb.ButtonAction("cancelUp");
		Yes();
		Assert.False(Host.RunUntil(() => CreatBuilding.buildLv != 2 || Application.loadedLevelName != "map", 100));

		// A statue from the decorations (12 gold), then sold for a tenth (msg 123).
		Click(cb.CreatButton);
		Click(Find("UI Root/CreatPanel/switch"));
		Click(Item("雕像").gameObject);
		ColliderPut statue = Built("9011");
		Drag(statue, 4, 6);
		Click(statue.suerObj.transform.Find("yes").gameObject);
		Wait();
		Assert.Equal(175, UserBo.ub.userVRmb);
		Assert.True(statue.hadbuild);
		Assert.Equal(3, HadBuildList.HList.Count);
		Click(statue.gameObject); // still in its placing step: this tap sets it down, the next one selects it
		Click(statue.gameObject);
		cb.ButtonAction("sell");
		Assert.Equal("是否要以2金砖卖掉此建筑？", Popup());
		Yes();
		Wait();
		Host.Step();
		Assert.Equal(177, UserBo.ub.userVRmb);
		Assert.Null(Find("Map/Builds/9011(Clone)"));
		Assert.False(btm.MapVec[4, 6].hadbuild);
		cb = EnterBase();
		Assert.Null(Had(9011));
		Assert.Equal(2, HadBuildList.HList.Count);

		// The back button loads "main": the scene "Main", whatever the case.
		Host.RegisterScene("Main", Scenes.MainLevel);
		cb.ButtonAction("backmain");
		Host.Step();
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.NotNull(Find("start_main/Login"));
	}

	[Fact]
	public void BaseTutorialFirstSteps()
	{
		LogInDevice1();
		CreatBuilding cb = EnterBase();
		XSZD xszd = cb.xszd.GetComponent<XSZD>();
		Func<bool> ready = () => !xszd.anim.isPlaying && XSZD.cando;

		// Step 1 points at the sweep button; its first tap records the step (msg 16).
		Assert.True(cb.xszd.activeSelf);
		Assert.Equal("有新的任务指派下来了，快去看看吧！", xszd.mesShow.text);
		Assert.True(cb.button_sweep.activeSelf);
		xszd.SendMessage("GetActionDo");
		Assert.Equal(1, JuQingList.List[1].isSuccess);
		Assert.True(Host.RunUntil(() => Logged("DealMSG16"), 500));
		ShowPanelControl.ShowName(string.Empty); // the sweep button's gun panel is another job's: nothing shown later
		Send(() => SocketSend.SendMSG_102(Host.DeviceId));
		Assert.Equal(1, JuQingList.List[1].isSuccess);

		// Back in the base, step 2 builds the armory: the build button, the armory's item, the build, the speed-up, yes.
		cb = EnterBase();
		xszd = cb.xszd.GetComponent<XSZD>();
		Assert.Equal("点击建造。", xszd.mesShow.text);
		for (int step = 1; step <= 5; step++)
		{
			Assert.True(Host.RunUntil(ready, 200), "step " + step);
			xszd.SendMessage("GetActionDo");
			if (step == 2) Assert.Equal("现在我们开始创建军械库。", xszd.mesShow.text);
		}
		Wait();
		Assert.False(cb.xszd.activeSelf);
		ColliderPut armory = Built("8004");
		Assert.True(armory.hadbuild);
		Assert.Equal((4, 6), (Had(8004).longitude, Had(8004).latitude));
		Assert.Equal(189, UserBo.ub.userVRmb);
		Send(() => SocketSend.SendMSG_102(Host.DeviceId));
		Assert.Equal(1, JuQingList.List[2].isSuccess);
	}

	[Fact]
	public void TutorialGoesOnWhenTheArmoryStands()
	{
		// Step 1 done, an armory built, step 2 not recorded: entering the base records step 2 and goes on to step 3.
		LogInDevice1();
		Send(() => SocketSend.SendMSG16(UserBo.ub.userId, 1, 4));
		Send(() => SocketSend.SendMSG_121(UserBo.ub.userId, 8004, 4, 6));
		Send(() => SocketSend.SendMSG_125(UserBo.ub.userId, CreatBuilding.ID, 2));
		Send(() => SocketSend.SendMSG_102(Host.DeviceId));
		Assert.Equal(0, JuQingList.List[2].isSuccess);
		CreatBuilding cb = EnterBase();
		Assert.Equal(1, JuQingList.List[2].isSuccess);
		Assert.True(cb.xszd.activeSelf);
		Assert.Equal("军械库建造完成了，我们来升级一下枪械吧！", cb.xszd.GetComponent<XSZD>().mesShow.text);
	}

	[Fact]
	public void RefusedForWantOfGoldOrCashOrPastTheBaseLevel()
	{
		// A new player past the base tutorial: 50 gold, 1000 cash, the base at level 1.
		LogInDevice1();
		Host.DeviceId = "device-base";
		Send(() => SocketSend.SendMSG_101(Host.DeviceId, "筑城者", "Android", "1"));
		Send(() => SocketSend.SendMSG_102(Host.DeviceId));
		int me = UserBo.ub.userId;
		foreach (JuQingList j in JuQingList.List.Values) j.isSuccess = 1;
		Send(() => SocketSend.SendMSG_121(me, 8004, 4, 6));
		int armory = CreatBuilding.ID;
		Send(() => SocketSend.SendMSG_125(me, armory, 2));
		for (int x = 2; x <= 4; x++) Send(() => SocketSend.SendMSG_121(me, 9011, x, 3));
		Assert.Equal(3, UserBo.ub.userVRmb);

		// The server refuses: the armory past the base's level, the base for want of cash, a statue for want of gold.
		Send(() => SocketSend.SendMSG_124(me, armory));
		Assert.False(SocketReceive.issucceed);
		Send(() => SocketSend.SendMSG_124(me, 1));
		Assert.False(SocketReceive.issucceed);
		Assert.Equal(1000, UserBo.ub.userMoney);
		SocketSend.SendMSG_121(me, 9011, 5, 3);
		CreatBuilding cb = EnterBase();
		Assert.Equal(5, HadBuildList.HList.Count);
		Assert.Equal(3, HadBuildList.HList.FindAll(h => h.buildId == 9011).Count);
		Assert.Equal(0, Had(8001).updateTime);
		Assert.Equal(0, Had(8004).updateTime);
		Send(() => SocketSend.SendMSG_102(Host.DeviceId));
		Assert.Equal((3, 1000), (UserBo.ub.userVRmb, UserBo.ub.userMoney));

		// The game refuses first: the statue's item is greyed and its tap builds nothing.
		Click(cb.CreatButton);
		Click(Find("UI Root/CreatPanel/switch"));
		buildItem statue = Item("雕像");
		Assert.False(statue.canBuild);
		Assert.Equal(Color.red, statue.money.color);
		Click(statue.gameObject);
		Assert.Equal(5, Find("Map/Builds").transform.childCount);
		Click(Find("UI Root/CreatPanel/close"));

		// The base's upgrade panel shows the price in red and its button asks for a recharge.
		Click(Built("8001").gameObject);
		cb.ButtonAction("up");
		Assert.Equal(Color.red, Find("UI Root/UpPanel/money").GetComponent<UILabel>().color);
		Click(Find("UI Root/UpPanel/CanUp"));
		Assert.Equal("钞票不足，无法升级", Popup());
		Assert.False(Built("8001").isUpdating);
	}
}
