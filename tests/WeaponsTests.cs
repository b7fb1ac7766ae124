using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Shop, loadout, gun level-up, forge, parts and crafting, gear, against the server's stand-in.</summary>
public class WeaponsTests : ServerTest
{
	/// <summary>
	/// xUnit builds a fresh instance for each test, so this setup runs before every test and no
	/// test inherits another's panels.
	/// </summary>
	public WeaponsTests()
	{
		LogInDevice1();
		// The labels these tests compare against are Chinese, so the language is fixed here rather
		// than left at whatever an earlier test set.
		Localization.language = "中文";
		Scenes.Common();
		Scenes.Add<AudioSource>("AudioCash");
	}

	// ---- the panels as the scenes hold them ----

	// The first child of grid whose T matches, or null.
	static T Item<T>(Transform grid, Func<T, bool> which) where T : Component
	{
		// Enumerating a Transform yields only its direct children, so nested objects are not
		// searched. Children without a T are skipped, and the first match in child order is
		// returned, or null when nothing matches; callers use ?. where a row may not be built yet.
		return grid.Cast<Transform>().Select(t => t.GetComponent<T>()).FirstOrDefault(c => c != null && which(c));
	}

	/// <summary>
	/// Two frames let the popup raised by the previous action appear before its yes button is
	/// pressed.
	/// </summary>
	static void Yes()
	{
		// These two frames are what let the popup from the last action be shown before YesDo
		// reaches it.
		Host.Run(2);
		Find("PopupPanel").SendMessage("YesDo");
	}

	/// <summary>
	/// Runs the same two frames, then returns the text of whichever popup is showing, so it reads
	/// the last action's message.
	/// </summary>
	static string Popup() { Host.Run(2); return Find("PopupPanel/show/label").GetComponent<UILabel>().text; }

	static void Wait(Func<bool> done)
	{
		// On timeout, throws with at most the first ten log lines that start with "ERROR". The
		// lock holds the log still while it is read, because other threads may still be appending
		// to it.
		if (!Host.RunUntil(done, 500)) lock (Host.Log) throw new Exception(string.Join("\n", Host.Log.Where(l => l.StartsWith("ERROR")).Take(10)));
	}

	// The base scene's CreatBuilding with its buttons and the panels that ShowPanelControl opens by name.
	static CreatBuilding Base(params GameObject[] panels)
	{
		Scenes.Add<AudioSource>("Audio");
		// The chained assignment sets both static levels to 1, and the pref matches them, so
		// level-gated rules such as the armory's cap start the same in every test.
		CreatBuilding.buildLv = CreatBuilding.jxkLv = 1;
		PlayerPrefs.SetInt("buildLv", 1);
		// The built list is static and would otherwise carry buildings over from an earlier test.
		HadBuildList.HList.Clear();
		// Created with false, so the building is only switched on at the end, once all the fields
		// its scripts read have been set.
		CreatBuilding cb = Scenes.Add<CreatBuilding>("CreatBuilding", null, false);
		Transform t = cb.transform;
		cb.buildings = new GameObject[0];
		cb.CreatButton = Scenes.Obj("CreatButton", t);
		cb.HuoDongButton = Scenes.Obj("HuoDongButton", t);
		cb.backButton = Scenes.Add<BoxCollider>("backButton", Scenes.Obj("back", t).transform).gameObject;
		// Ten plain buttons, handed out by index to the ten button fields below; only their
		// existence matters here.
		GameObject[] b = Scenes.Objs("button", t, 10);
		cb.button_up = b[0]; cb.button_dec = b[1]; cb.button_sell = b[2]; cb.button_speed = b[3]; cb.button_cancel = b[4];
		cb.button_squad = b[5]; cb.button_cancelUp = b[6]; cb.button_forge = b[7]; cb.button_sweep = b[8]; cb.button_pvp = b[9];
		cb.buildP = Scenes.Obj("buildP", t).transform;
		cb.xszd = Scenes.Obj("xszd", t, false);
		cb.texiao = Scenes.Obj("texiao", t);
		// The panels are moved under the building so that they sit beside the ShowPanelControl
		// that opens them by name.
		foreach (GameObject p in panels) p.transform.parent = t;
		Scenes.Add<ShowPanelControl>("Panels", t).panels = panels;
		// The open-panel request is static: one left by an earlier test would open a panel at once.
		ShowPanelControl.ShowName(string.Empty);
		// Activation comes last, after the open-panel request has been cleared, so nothing stale
		// is opened.
		cb.gameObject.SetActive(true);
		return cb;
	}

	// ---- shop ----

	static StoreControl Store()
	{
		// The row template holds eight labels. Label 4 sits under the "had" sprite, labels[0] is
		// read as the category, [1] as the title and [5] as the price.
		StoreItem row = Scenes.Add<StoreItem>("StoreItem");
		Transform had = Scenes.Add<UISprite>("had", row.transform).transform;
		row.labels = Enumerable.Range(0, 8).Select(i => Scenes.Add<UILabel>("label" + i, i == 4 ? had : row.transform)).ToArray();
		row.icon = Scenes.Add<UITexture>("icon", row.transform);
		// Static, so it is set on each build; it makes the store open on tab 1, the discounted tab
		// that the first price check relies on.
		StoreControl.oldlocation = 1;
		StoreControl store = Scenes.Add<StoreControl>("Store");
		// The finished row becomes the prefab that the store copies for each item it lists.
		store.item = Scenes.Prefab(row.gameObject);
		store.Gold = Scenes.Add<UILabel>("Gold", store.transform);
		store.grid = Scenes.Add<UIGrid>("grid", Scenes.Obj("view", store.transform).transform);
		return store;
	}

	static StoreItem Row(StoreControl store, string title)
	{
		// Matches on the title label; returns null while the row is not listed yet.
		return Item<StoreItem>(store.grid.transform, r => r.labels[1].text == title);
	}

	[Fact]
	public void StoreControlSellsAGunForGold()
	{
		StoreControl store = Store();
		Wait(() => store.grid.transform.childCount > 0);
		// On tab 1 the sniper rifle's 60 gold is shown at 20% off: 60 * 8 / 10 = 48, so the label
		// reads "x48".
		Assert.Equal("x" + 60 * 8 / 10, Row(store, "狙击步枪").labels[5].text);   // tab 1: 20% off
		// Tab 3 lists the same gun at its full price of 60, so the wait below is for "x60".
		store.GetAction(3);
		Wait(() => Row(store, "狙击步枪")?.labels[5].text == "x60");
		Assert.Equal(2, store.grid.transform.childCount);                        // the guns not owned: 1003, 1006
		StoreItem sniper = Row(store, "狙击步枪");
		Assert.Equal("【枪械】", sniper.labels[0].text);

		// Cleared first, so the wait sees this purchase's message rather than one left by an
		// earlier test.
		Huodong_MsgBar.myText = string.Empty;
		sniper.SendMessage("BuyThis");
		Wait(() => Huodong_MsgBar.myText == "购买成功!!!");
		Assert.True(ConfigOfGunBase.UserGunType.ContainsKey(1003));
		// The player starts with 200 gold, and 200 - 60 = 140.
		Assert.Equal(140, UserBo.ub.userVRmb);
		// The gold label refreshes a frame or two after the reply, so frames are run before it is
		// read.
		Host.Run(2);
		Assert.Equal("x140", store.Gold.text);
		// The bought gun leaves the list of guns not owned, taking it from two rows to one.
		Assert.Equal(1, store.grid.transform.childCount);
	}

	static ChangeMenu OldShop()
	{
		// Both values are static and are reset so the menu starts on the front page with input
		// allowed, whatever an earlier test left.
		ChangeMenu.nowPageTag = "首页";
		ChangeMenu.cando = true;
		// Registers an object under each gun's resource path so that loads by "guns/" + id find
		// something for the four guns the shop can show.
		foreach (int gun in new[] { 1001, 1002, 1003, 1006 }) Host.RegisterResource("guns/" + gun, Scenes.Add<TweenPosition>("gun" + gun).gameObject);
		// Card template: the name, gold and cash labels and the inactive "had" marker are what the
		// tests read for each gun card.
		OnPre card = Scenes.Add<OnPre>("card");
		card.gunName = Scenes.Add<UILabel>("name", card.transform);
		card.gold = Scenes.Add<UILabel>("gold", card.transform);
		card.money = Scenes.Add<UILabel>("money", card.transform);
		card.had = Scenes.Obj("had", card.transform, false);

		// Built inactive and switched on only at the end, once the long list of fields below is
		// filled in.
		ChangeMenu menu = Scenes.Add<ChangeMenu>("ChangeMenu", null, false);
		Transform t = menu.transform;
		ChangeWeaponMenu wm = Scenes.Add<ChangeWeaponMenu>("ChangeWeapon", t);
		wm.points = Scenes.Objs("point", wm.transform, 3).Select(g => g.transform).ToArray();
		wm.labels = Scenes.Many<UILabel>("label", wm.transform, 4);
		wm.pic1 = Scenes.Add<UITexture>("pic1", wm.transform);
		wm.pic2 = Scenes.Add<UITexture>("pic2", wm.transform);
		wm.name1 = Scenes.Add<UILabel>("name1", wm.transform);
		wm.name2 = Scenes.Add<UILabel>("name2", wm.transform);
		menu.ChangeWeapon = wm.gameObject;
		menu.wepon_menu = wm;
		menu.D3camare = Scenes.Obj("D3camare", t);
		menu.bottom_ = Scenes.Obj("bottom", t);
		menu.Ro_Object = Scenes.Add<BoxCollider>("Ro_Object", t).gameObject;
		menu.leUp = Scenes.Obj("leUp", t);
		menu.Grade = Scenes.Obj("Grade", t);
		menu.label_Object = Scenes.Obj("label_Object", t);
		menu.task = Scenes.Obj("task", t);
		menu.weaponLabel = Scenes.Obj("weaponLabel", t);
		menu.ChangeGun = Scenes.Obj("ChangeGun", t);
		menu.GunsObject = Scenes.Obj("GunsObject", t);
		menu.Dipan_ = Scenes.Add<DiPanControl>("Dipan", t).gameObject;
		menu.Dipan_.GetComponent<DiPanControl>().panels = new GameObject[0];
		menu.dataMes = Scenes.Add<UILabel>("dataMes", t);
		menu.labels_ = Scenes.Many<UILabel>("labels", t, 3);
		// The arrays are sized to the counts the menu indexes into: 11 equipment objects and 4
		// shop objects.
		menu.weapon_Equip = Scenes.Objs("weapon_Equip", t, 11);
		menu.wuqishangcheng = Scenes.Objs("wuqishangcheng", t, 4);
		menu.cls = new TweenRotation[0];
		menu.GUNS = Scenes.Obj("GUNS", t).transform;
		menu.Gun_c = Scenes.Prefab(card.gameObject);
		menu.Dragobject_ = Scenes.Add<UIPanel>("Drag", t).gameObject;
		menu.SP = Scenes.Add<SpringPanel>("SP", t);
		menu.popMes = Scenes.Add<popMes>("popMes", t);
		menu.popMes.show = Scenes.Obj("show", menu.popMes.transform, false);
		menu.popMes.label = Scenes.Add<UILabel>("label", menu.popMes.show.transform);
		menu.gameObject.SetActive(true);
		// Two frames let the menu's start-up run before the test sends its first message.
		Host.Run(2);
		return menu;
	}

	[Fact]
	public void OlderShopBuysTheCardPressedAndSellsIt()
	{
		ChangeMenu menu = OldShop();
		// A shop with nothing in category 1 still opens on it, showing no card.
		System.Collections.Generic.List<Mall> first = new System.Collections.Generic.List<Mall>(Mall.StoreGunType1);
		Mall.StoreGunType1.Clear();
		menu.SendMessage("Store_Click");
		Mall.StoreGunType1.AddRange(first);
		// Opening an empty category must not index past the end of the list; this checks that no
		// such exception was logged.
		Assert.False(Logged("ArgumentOutOfRangeException"));
		Assert.Equal(0, menu.GUNS.childCount);

		// Opened again, now with category 1 restored.
		menu.SendMessage("Store_Click");
		menu.SendMessage("GUNType3_Click");                  // 冲锋枪 tab: the 狙击步枪 card
		OnPre card = Item<OnPre>(menu.GUNS, c => c.gunId == 1003);
		Assert.Equal("狙击步枪", card.gunName.text);
		Assert.Equal("60", card.gold.text);
		Assert.False(card.had.activeSelf);
		// Pressing the card selects it, and Btn_Gold buys whichever card is selected.
		card.SendMessage("OnPress", true);
		menu.SendMessage("Btn_Gold");
		Assert.Equal("是否要购买枪?", Popup());
		Yes();
		// The "had" marker only turns on once the server's reply arrives, so the test waits for
		// it.
		Wait(() => card.had.activeSelf);
		Assert.True(ConfigOfGunBase.UserGunType.ContainsKey(1003));
		// 200 - 60 = 140 gold, as in the newer store.
		Assert.Equal(140, UserBo.ub.userVRmb);

		// Sold again through the shop's confirmation box.
		menu.SendMessage("SellGun");
		Assert.Equal("是否要出售该武器", menu.popMes.label.text);
		menu.popMes.SendMessage("YesDo");
		Wait(() => !card.had.activeSelf);
		Assert.False(ConfigOfGunBase.UserGunType.ContainsKey(1003));
		// Re-fetching the player from the server shows that the sale was kept there and not only
		// on the client.
		SocketSend.SendMSG_102(Host.DeviceId);
		Wait(() => SocketReceive.result);
		Assert.False(ConfigOfGunBase.UserGunType.ContainsKey(1003));
	}

	[Fact]
	public void PurchaseRefusedForWantOfGold()
	{
		StoreControl store = Store();
		Wait(() => store.grid.transform.childCount > 0);
		// Tab 5 lists the cash packages bought with gold.
		store.GetAction(5);
		Wait(() => Row(store, "10000钞票") != null);
		Row(store, "10000钞票").SendMessage("BuyThis");
		// 200 gold falls to 100, so the 10000-cash package costs 100 gold; the next one takes 100
		// down to 50.
		Wait(() => UserBo.ub.userVRmb == 100);
		Row(store, "5000钞票").SendMessage("BuyThis");
		Wait(() => UserBo.ub.userVRmb == 50);
		// The 8000 starting cash plus both packages.
		Assert.Equal(8000 + 10000 + 5000, UserBo.ub.userMoney);

		store.GetAction(3);
		Wait(() => Row(store, "狙击步枪")?.labels[5].text == "x60");
		Row(store, "狙击步枪").SendMessage("BuyThis");
		// With 50 gold the 60-gold gun is refused on the client by a popup, before any request is
		// sent.
		Assert.Equal("金砖不足。", Popup());

		// The server refuses it as well.
		SocketSend.SendMSG_23_gunBuy(1003, UserBo.ub.userId);
		// Sent directly, bypassing the client's check, so the server's own refusal can be tested.
		Wait(() => SocketReceive.result);
		Assert.False(SocketReceive.issucceed);
		Assert.Equal(50, UserBo.ub.userVRmb);
		Assert.False(ConfigOfGunBase.UserGunType.ContainsKey(1003));
	}

	// ---- loadout ----

	static UserGuns Loadout()
	{
		// Created inactive; the "sweep" button in the base is what opens it.
		UserGuns ug = Scenes.Add<UserGuns>("UserGuns", null, false);
		Transform t = ug.transform;
		GunItem gun = Scenes.Add<GunItem>("GunItem");
		gun.gunpic = Scenes.Add<UITexture>("pic", gun.transform);
		gun.gunname = Scenes.Add<UILabel>("name", gun.transform);
		gun.had = Scenes.Obj("had", gun.transform);
		gun.all = ug.gameObject;
		ug.item = Scenes.Prefab(gun.gameObject);
		// The gun list starts hidden; picking a gun from it closes it again.
		ug.UserGunList = Scenes.Obj("UserGunList", t, false);
		ug.grid = Scenes.Add<UIGrid>("grid", Scenes.Add<UIScrollView>("view", ug.UserGunList.transform).transform);
		// Four labels and five stars for each hand; label 0 holds the gun's name.
		ug.gun1 = Scenes.Many<UILabel>("gun1_", t, 4);
		ug.gun2 = Scenes.Many<UILabel>("gun2_", t, 4);
		ug.gunstars1 = Scenes.Objs("star1_", t, 5);
		ug.gunstars2 = Scenes.Objs("star2_", t, 5);
		ug.gunpic1 = Scenes.Add<UITexture>("gunpic1", t);
		ug.gunpic2 = Scenes.Add<UITexture>("gunpic2", t);
		ug.skill_name = Scenes.Many<UILabel>("skill_name", t, 4);
		ug.skill_count = Scenes.Many<UILabel>("skill_count", t, 4);
		ug.skill_pic = Scenes.Many<UITexture>("skill_pic", t, 4);
		ug.skill_lock = Scenes.Objs("skill_lock", t, 4);
		ug.skillGift = Scenes.Obj("skillGift", t);

		// The skill picker. Its scroll view gets its own UIPanel, and each SkillItem row has a
		// collider so OnClick can reach it.
		SkillGrop grop = Scenes.Add<SkillGrop>("SkillPanel", t, false);
		Transform view = Scenes.Obj("list", grop.transform, false).transform;
		view = Scenes.Add<UIScrollView>("view", view).transform;
		view.gameObject.AddComponent<UIPanel>();
		grop.Grid = Scenes.Add<UIGrid>("grid", view);
		grop.ug = ug;
		SkillItem skill = Scenes.Add<SkillItem>("SkillItem");
		skill.gameObject.AddComponent<BoxCollider>();
		Transform s = skill.transform;
		skill.skill_name = Scenes.Add<UILabel>("name", s);
		skill.skill_dec = Scenes.Add<UILabel>("dec", s);
		skill.skill_price = Scenes.Add<UILabel>("price", s);
		skill.skill_num = Scenes.Add<UILabel>("num", s);
		// Starts at "0" so a row shows a count before the server's figures arrive.
		skill.skill_num.text = "0";
		skill.skill_pic = Scenes.Add<UITexture>("pic", s);
		skill.TextLabel = Scenes.Many<UILabel>("text", s, 6);
		skill.lockicon = Scenes.Obj("lock", s);
		skill.buybutton = Scenes.Obj("buy", s);
		skill.hadicon = Scenes.Add<UISprite>("had", s, false).gameObject;
		skill.backimage = Scenes.Add<UISprite>("back", s);
		skill.icons = Scenes.Objs("icon", s, 2);
		// The row and the picker point at each other, and the picker points back at the loadout,
		// so a choice can be written into the loadout's slots.
		skill.grop = grop;
		grop.item = Scenes.Prefab(skill.gameObject);
		ug.SkillPanel = grop.gameObject;
		return ug;
	}

	[Fact]
	public void GunIntoAHandAndSkillIntoASlot()
	{
		UserGuns ug = Loadout();
		CreatBuilding cb = Base(ug.gameObject);
		Host.Run(2);
		// The "sweep" button opens the panel registered as UserGuns.
		cb.ButtonAction("sweep");
		Wait(() => ug.gameObject.activeSelf);
		Assert.Equal(new[] { "突击步枪", "冲锋枪" }, new[] { ug.gun1[0].text, ug.gun2[0].text });
		// Two skill slots open but empty, and two still locked.
		Assert.Equal(new[] { "未装备", "未装备", "未解锁", "未解锁" }, ug.skill_name.Select(l => l.text));

		// Opens the gun list for hand 1. Picking 1002, which sat in hand 2, moves it, so hand 2 is
		// left empty and the list closes.
		ug.SendMessage("ZhuFuGun", 1);
		Item<GunItem>(ug.grid.transform, g => g.ID == 1002).SendMessage("OnClick");
		Wait(() => ug.gun1[0].text == "冲锋枪");
		Assert.Equal("未装备武器", ug.gun2[0].text);
		Assert.False(ug.UserGunList.activeSelf);

		ug.SendMessage("SkillEvent", 1);
		// The grid is full once it holds one row per skill in SkillsDic.
		Wait(() => ug.SkillPanel.GetComponent<SkillGrop>().Grid.transform.childCount == SkillList.SkillsDic.Count);
		SkillItem grenade = Item<SkillItem>(ug.SkillPanel.GetComponent<SkillGrop>().Grid.transform, k => k.ID == 1);
		Assert.Equal("3", grenade.skill_num.text);
		grenade.SendMessage("OnClick");
		Wait(() => ug.skill_name[0].text == "手雷投掷");
		Assert.Equal("3", ug.skill_count[0].text);

		// The server kept both.
		SocketSend.SendMSG_60(UserBo.ub.userId);
		Wait(() => SocketReceive.result);
		// Slot 1 on the server now holds skill 1, the grenade throw.
		Assert.Equal(1, SlotStatue.SList[1].skillId);
		SocketSend.SendMSG_102(Host.DeviceId);
		Wait(() => SocketReceive.result);
		// The server's locations after the move: 0 for 1001 and 1 for 1002.
		Assert.Equal(new[] { 0, 1 }, new[] { ConfigOfGunBase.UserGunType[1001].location, ConfigOfGunBase.UserGunType[1002].location });
	}

	// ---- gun level-up ----

	static UpmyGun Armory()
	{
		// Created inactive, with the parent building named "8004".
		UpmyGun um = Scenes.Add<UpmyGun>("UpgunPanel", null, false);
		Transform t = um.transform;
		um.grid = Scenes.Add<UIGrid>("grid", Scenes.Add<UIPanel>("view", t).transform);
		um.CreateButton = Scenes.Obj("CreateButton", t);
		um.BackButton = Scenes.Obj("BackButton", t);
		um.ParentBuilding = Scenes.Obj("8004", t);
		UpgunMes mes = Scenes.Add<UpgunMes>("UpgunMes");
		mes.gunpic = Scenes.Add<UITexture>("pic", mes.transform);
		mes.gunname = Scenes.Add<UILabel>("name", mes.transform);
		mes.level = Scenes.Add<UILabel>("level", mes.transform);
		// The five star objects start inactive, so only as many as the gun's rating are switched
		// on.
		mes.xingji = Scenes.Objs("star", mes.transform, 5, false);
		mes.ug = um;
		um.item = Scenes.Prefab(mes.gameObject);

		// The level-up view sits inside a holder and starts inactive. Its three changing labels
		// get Animation components, and its AudioSource and particle system are there for the
		// panel's effects.
		UpGun up = Scenes.Add<UpGun>("UpGun", Scenes.Obj("holder", t).transform, false);
		Transform u = up.transform;
		up.gameObject.AddComponent<AudioSource>();
		up.UpHuoHua = Scenes.Add<ParticleSystem>("huohua", u);
		up.gun_name = Scenes.Add<UILabel>("name", u);
		up.gun_pic = Scenes.Add<UITexture>("pic", u);
		up.level = Scenes.Add<UILabel>("level", u);
		up.huoliLv = Scenes.Add<UILabel>("huoliLv", u);
		up.huoli_add = Scenes.Add<UILabel>("huoli_add", u);
		foreach (UILabel l in new[] { up.level, up.huoliLv, up.huoli_add }) l.gameObject.AddComponent<Animation>();
		up.stars = Scenes.Objs("star", u, 5);
		up.huoli = Scenes.Add<UILabel>("huoli", u);
		up.clips = Scenes.Add<UILabel>("clips", u);
		// Two prices and two buttons: index 0 is the gold route and index 1 the cash route, as the
		// test shows.
		up.huoli_gold = Scenes.Many<UILabel>("price", u, 2);
		up.huoli_btn = Scenes.Objs("button", u, 2);
		um.up_panel = up.gameObject;
		return um;
	}

	[Fact]
	public void LevelUpWithGoldAndWithCash()
	{
		UpmyGun um = Armory();
		CreatBuilding cb = Base(um.gameObject);
		// The building reaches the armory through this field as well as through the panels list.
		cb.UpgunPanel = um.gameObject;
		Host.Run(2);
		cb.ButtonAction("shengji");
		// One row for each of the two guns the player owns.
		Assert.Equal(2, um.grid.transform.childCount);
		UpGun up = um.up_panel.GetComponent<UpGun>();

		Item<UpgunMes>(um.grid.transform, m => m.ID == 1001).SendMessage("OnClick");
		// Gun 1001 starts at level 3, so the next step is level 4.
		Assert.Equal("Lv.3 -> Lv.4", up.huoliLv.text);
		Assert.Equal("+100", up.huoli_add.text);
		Assert.True(up.huoli_btn[0].activeSelf);                 // level 4 is paid in gold
		Assert.Equal("20", up.huoli_gold[0].text);
		up.SendMessage("GoldUp", 0);
		Assert.Equal("是否要花费金砖升级此枪？", Popup());
		Yes();
		Wait(() => up.level.text == "+4");
		Assert.Equal("+4", um.gunmes.level.text);
		// Firepower after the upgrade.
		Assert.Equal(10, ConfigOfGunBase.UserGunType[1001].fire);
		// 200 - 20 = 180.
		Assert.Equal(180, UserBo.ub.userVRmb);
		foreach (int lv in new[] { 5, 6 })                        // past level 5: an armory of level 1 allows 10
		{
			up.SendMessage("GoldUp", 0);
			Yes();
			Wait(() => up.level.text == "+" + lv);
		}
		Assert.Equal("Lv.6 -> Lv.7", up.huoliLv.text);
		// Levels 5 and 6 together cost 55 gold: 180 - 55 = 125.
		Assert.Equal(125, UserBo.ub.userVRmb);

		Item<UpgunMes>(um.grid.transform, m => m.ID == 1002).SendMessage("OnClick");
		Assert.True(up.huoli_btn[1].activeSelf);                 // level 2 is paid in cash
		// Gun 1002's next level costs 1000 cash.
		Assert.Equal("1000", up.huoli_gold[1].text);
		up.SendMessage("MoneyUp", 0);
		Assert.Equal("是否要花费钞票升级此枪？", Popup());
		Yes();
		Wait(() => up.level.text == "+2");
		// 8000 - 1000 = 7000 cash.
		Assert.Equal(7000, UserBo.ub.userMoney);

		SocketSend.SendMSG_102(Host.DeviceId);
		Wait(() => SocketReceive.result);
		// The server agrees: 1001 at level 6 and 1002 at level 2, with the firepower that goes
		// with each.
		Assert.Equal(new[] { 6, 2 }, new[] { ConfigOfGunBase.UserGunType[1001].gunLevel, ConfigOfGunBase.UserGunType[1002].gunLevel });
		Assert.Equal(new[] { 14, 4 }, new[] { ConfigOfGunBase.UserGunType[1001].fire, ConfigOfGunBase.UserGunType[1002].fire });
	}

	// ---- forge, parts ----

	static DuanZaoControl Forge()
	{
		DuanZaoControl dz = Scenes.Add<DuanZaoControl>("HeChengPanel", null, false);
		Transform d = dz.transform;
		// Two back buttons, one nested under "backs" and one plain "close".
		dz.backbutton = new[] { Scenes.Obj("back", Scenes.Obj("backs", d).transform), Scenes.Obj("close", d) };

		GaiZaoPanel gz = Scenes.Add<GaiZaoPanel>("GaiZao", d);
		Transform g = gz.transform;
		gz.GaiZaoHuoHua = Scenes.Add<ParticleSystem>("huohua", g);
		gz.grid = Scenes.Add<UIGrid>("grid", g);
		gz.buttonp = Scenes.Obj("buttonp", g).transform;
		// Six tab buttons. Button 5 is asserted on and off as the unlock state changes.
		gz.buttons = Scenes.Objs("button", g, 6).Select(o => o.transform).ToArray();
		gz.detail = Scenes.Many<UILabel>("detail", g, 2);
		gz.UpAni = new Animation[0];
		gz.p_name = Scenes.Add<UILabel>("p_name", g);
		gz.p_desc = Scenes.Add<UILabel>("p_desc", g);
		gz.p_need = Scenes.Add<UILabel>("p_need", g);
		gz.needdec = Scenes.Add<UILabel>("needdec", Scenes.Obj("need", g).transform);
		gz.p_gunpic = Scenes.Add<UITexture>("p_gunpic", g);
		gz.need_pic = Scenes.Add<UITexture>("need_pic", g);
		gz.showgun = Scenes.Obj("showgun", Scenes.Obj("show", g, false).transform).transform;
		gz.showobj = Scenes.Obj("showobj", g, false);
		gz.needGold = Scenes.Add<UILabel>("needGold", g);
		DuanZaoItem item = Scenes.Add<DuanZaoItem>("DuanZaoItem");
		Transform i = item.transform;
		item.gunname = Scenes.Add<UILabel>("name", i);
		item.guncount = Scenes.Add<UILabel>("count", i);
		item.gunpic = Scenes.Add<UITexture>("pic", i);
		item.gunpic.gameObject.AddComponent<Animation>();
		item.gunpic.gameObject.AddComponent<AudioSource>();
		item.back = Scenes.Add<UISprite>("back", i);
		item.locked = Scenes.Obj("locked", i);
		item.level = Scenes.Add<UILabel>("level", i);
		// The star objects carry Animation components and start inactive; the item keeps only
		// their game objects.
		item.stars = Scenes.Many<Animation>("star", i, 5).Select(a => { a.gameObject.SetActive(false); return a.gameObject; }).ToArray();
		item.Star_flames = Scenes.Objs("flame", i, 5, false);
		item.gzp = gz;
		gz.item = Scenes.Prefab(item.gameObject);

		MoKuaiControl mk = Scenes.Add<MoKuaiControl>("MoKuai", d, false);
		Transform m = mk.transform;
		mk.GaiZaoHuoHua = Scenes.Add<ParticleSystem>("huohua", m);
		mk.HeChengLabel = Scenes.Add<UILabel>("HeChengLabel", m);
		mk.grid = Scenes.Add<UIGrid>("grid", m);
		mk.UpAni = new[] { Scenes.Add<Animation>("ani", m) };
		mk.p_name = Scenes.Add<UILabel>("p_name", m);
		mk.p_num = Scenes.Add<UIInput>("p_num", Scenes.Obj("num", m).transform);
		mk.p_desc = Scenes.Add<UILabel>("p_desc", m);
		mk.p_need = Scenes.Add<UILabel>("p_need", m);
		mk.p_pic = Scenes.Add<UITexture>("p_pic", m);
		MokuaiItem part = Scenes.Add<MokuaiItem>("MokuaiItem");
		Transform p = part.transform;
		// Each part row forwards its click to the combine panel as GetButtonAction with an int,
		// which selects that module.
		SendMessageTo click = part.gameObject.AddComponent<SendMessageTo>();
		click.tager = mk.gameObject;
		click.functionname = "GetButtonAction";
		click.getType = SendMessageTo.Type._int;
		Scenes.Add<UISprite>("bac", p);
		part.Num_add = Scenes.Add<UILabel>("add", p, false);
		part.Num_took = Scenes.Add<UILabel>("took", p, false);
		part.NowNum = Scenes.Add<UILabel>("num", p);
		part.NowNum.gameObject.AddComponent<Animation>();
		mk.pic_ = Scenes.Add<UITexture>("pic", p);
		mk.name_ = Scenes.Add<UILabel>("name", p);
		// The panel's own count label is the template's label.
		mk.num_ = part.NowNum;
		mk.item = Scenes.Prefab(part.gameObject);

		// ShowPanel switches by index into this array: 0 is stars, 1 is modules.
		dz.objs = new[] { gz.gameObject, mk.gameObject, Scenes.Obj("other", d, false) };
		return dz;
	}

	[Fact]
	public void StarUpgradeAndUnlock()
	{
		DuanZaoControl dz = Forge();
		CreatBuilding cb = Base(dz.gameObject);
		cb.HeChengPanel = dz.gameObject;
		Host.Run(2);
		cb.ButtonAction("forge");
		Wait(() => dz.gameObject.activeSelf);
		GaiZaoPanel gz = dz.objs[0].GetComponent<GaiZaoPanel>();
		// Tab 1 opens on the shotgun, gunType 4, which the player does not own.
		Assert.Equal("霰弹枪", gz.p_name.text);                   // tab 1: gunType 4, not owned
		Assert.True(gz.buttons[5].gameObject.activeSelf);

		// Selects gun 1001, the gun the checks below follow.
		gz.GunButtonAction(2);
		Assert.Equal("需要4个1星模块升级到下一星级", gz.p_need.text);
		// 4 one-star modules needed and 9 held.
		Assert.Equal("x4(当前拥有9)", gz.needdec.text);
		gz.SendMessage("UpGunStartLevel");
		// 9 - 4 leaves 5 one-star modules once the star upgrade is accepted.
		Wait(() => UserGunParts.ulist[1].count == 5);
		Assert.Equal(2, ConfigOfGunBase.UserGunType[1001].starLevel);
		// Star 2 raises 1001's firepower from 8 to 11.
		Assert.Equal(8 + 3, ConfigOfGunBase.UserGunType[1001].fire);
		Assert.Equal("550", gz.detail[0].text);
		Assert.Equal("下一级伤害：700", gz.p_desc.text);
		Assert.True(gz.dzi.stars[1].activeSelf);

		gz.GunButtonAction(4);                                    // gunType 3: 狙击步枪, locked
		Assert.True(gz.dzi.locked.activeSelf);
		gz.SendMessage("UnLock");
		// Unlocking costs 60 gold; 200 - 60 leaves 140.
		Assert.Equal("是否要花费60金砖解锁此枪？", Popup());
		Yes();
		Wait(() => !gz.dzi.locked.activeSelf);
		Assert.Equal(1003, gz.dzi.GunId);
		// Button 5 goes off once the gun is owned.
		Assert.False(gz.buttons[5].gameObject.activeSelf);
		Assert.Equal(140, UserBo.ub.userVRmb);

		// The unlocked gun's star upgrade is the player's: the base table keeps the gun's own figures.
		int baseFire = ConfigOfGunBase.GunBase[1003].fire;
		gz.SendMessage("UpGunStartLevel");
		// 5 - 4 leaves 1 one-star module.
		Wait(() => UserGunParts.ulist[1].count == 1);
		Assert.Equal(new[] { 2, 1 }, new[] { ConfigOfGunBase.UserGunType[1003].starLevel, ConfigOfGunBase.GunBase[1003].starLevel });
		Assert.Equal(baseFire, ConfigOfGunBase.GunBase[1003].fire);

		SocketSend.SendMSG_102(Host.DeviceId);
		Wait(() => SocketReceive.result);
		// The server kept 1001's upgraded firepower of 11.
		Assert.Equal(11, ConfigOfGunBase.UserGunType[1001].fire);
		Assert.True(ConfigOfGunBase.UserGunType.ContainsKey(1003));
	}

	[Fact]
	public void PartsCombined()
	{
		DuanZaoControl dz = Forge();
		CreatBuilding cb = Base(dz.gameObject);
		cb.HeChengPanel = dz.gameObject;
		Host.Run(2);
		cb.ButtonAction("forge");
		Wait(() => dz.gameObject.activeSelf);
		// Switches the forge to the modules panel, objs[1].
		dz.SendMessage("ShowPanel", 1);
		MoKuaiControl mk = dz.objs[1].GetComponent<MoKuaiControl>();
		Transform grid = mk.grid.transform;
		Assert.Equal(2, grid.childCount);                          // modules 1 (x9) and 3 (x4)
		Assert.Equal("1星模块", mk.p_name.text);
		Assert.Equal("4个1星模块可以合成1个2星模块", mk.p_need.text);
		// 9 one-star modules at 4 per combine allow 2 combines.
		Assert.Equal(2, mk.canHCnum);

		// Two combines take 8 one-star modules and give 2 two-star modules, adding a third row to
		// the grid.
		mk.p_num.value = "2";
		mk.SendMessage("GaiZao");
		Wait(() => grid.childCount == 3);
		// Each row is found by the int its SendMessageTo forwards, which is the module id.
		MokuaiItem Part(int id) => Item<SendMessageTo>(grid, s => s.inter == id).GetComponent<MokuaiItem>();
		Assert.Equal("+2", Part(2).Num_add.text);
		Assert.Equal("-8", Part(1).Num_took.text);
		Assert.Equal(string.Empty, Part(3).Num_add.text);
		// 9 - 8 = 1 one-star, 0 + 2 = 2 two-star, and 4 three-star untouched.
		Assert.Equal(new[] { 1, 2, 4 }, new[] { 1, 2, 3 }.Select(id => UserGunParts.ulist[id].count));

		Part(3).SendMessage("OnClick");
		Assert.Equal("3星模块", mk.p_name.text);
		// 4 three-star modules held at 4 per combine allow 1 combine.
		Assert.Equal(1, mk.canHCnum);
		// The selected row's background turns white.
		Assert.Equal(Color.white, Part(3).transform.Find("bac").GetComponent<UISprite>().color);

		// The server's own counts come back the same.
		SocketSend.SendMSG_74(UserBo.ub.userId);                 // the server's count
		Wait(() => SocketReceive.result);
		Assert.Equal(new[] { 1, 2, 4 }, new[] { 1, 2, 3 }.Select(id => UserGunParts.ulist[id].count));
	}

	static YinDi_heCheng Workshop()
	{
		YinDi_heCheng yd = Scenes.Add<YinDi_heCheng>("YinDi", null, false);
		Transform t = yd.transform;
		yd.ThisPanel = Scenes.Add<UIPanel>("panel", t);
		yd.ParentBuilding = Scenes.Obj("8004", t);
		yd.CreateButton = Scenes.Obj("CreateButton", t);
		yd.BackButton = Scenes.Obj("BackButton", t);
		yd.MyGrid = Scenes.Obj("grid", t);
		yd.Create_Panel = Scenes.Obj("create", t, false);
		Transform c = yd.Create_Panel.transform;
		yd.GunStar = Scenes.Many<UISprite>("star", c, 5);
		yd.GunPic = Scenes.Add<UITexture>("pic", c);
		yd.GunName = Scenes.Add<UILabel>("name", c);
		yd.GunFire = Scenes.Add<UILabel>("fire", c);
		yd.GunBullet = Scenes.Add<UILabel>("bullet", c);
		yd.GunPartName = Scenes.Many<UILabel>("partname", c, 3);
		yd.GunPartNum = Scenes.Many<UILabel>("partnum", c, 3);
		yd.CreateNow = Scenes.Add<UILabel>("create", c);
		yd.DonePanel = Scenes.Obj("done", t, false);
		yd.DoneName = Scenes.Add<UILabel>("name", yd.DonePanel.transform);
		yd.DonePic = Scenes.Add<UITexture>("pic", yd.DonePanel.transform);
		// Row template; the grid's rows are looked up by "ListItem" plus the gun id.
		HeCheng_items row = Scenes.Add<HeCheng_items>("ListItem");
		row.Mother = yd.gameObject;
		row.Myname = Scenes.Add<UILabel>("name", row.transform);
		row.MyCount = Scenes.Add<UILabel>("count", row.transform);
		row.Stars = Scenes.Many<UISprite>("star", row.transform, 5);
		row.MyBg = Scenes.Add<UISprite>("bg", row.transform);
		row.MyPic = Scenes.Add<UITexture>("pic", row.transform);
		yd.ListItem = Scenes.Prefab(row.gameObject);
		return yd;
	}

	[Fact]
	public void GunCraftedFromParts()
	{
		YinDi_heCheng yd = Workshop();
		yd.gameObject.SetActive(true);
		// The list is built once it has one row per recipe in GunCompo.
		Wait(() => yd.MyGrid.transform.childCount == ConfigOfGunBase.GunCompo.Count);
		HeCheng_items Row(int gun) => yd.MyGrid.transform.Find("ListItem" + gun).GetComponent<HeCheng_items>();
		Assert.Equal(new[] { "x1", "未拥有" }, new[] { Row(1001).MyCount.text, Row(1003).MyCount.text });
		// One of the sniper's part 10031 is held.
		Assert.Equal(1, MyGunParts.TList[10031].PartNum);
		GameObject sniper = Row(1003).gameObject;
		Assert.Equal("狙击步枪", sniper.GetComponent<HeCheng_items>().Myname.text);
		sniper.SendMessage("OnClick");
		Assert.True(yd.Create_Panel.activeSelf);
		Assert.Equal("库存:1", yd.GunPartNum[0].text);
		// Button 2 crafts the chosen gun.
		yd.SendMessage("ButtonAction", 2);
		Wait(() => yd.DonePanel.activeSelf);
		Assert.Equal("成功合成了[狙击步枪] !", yd.DoneName.text);
		// Crafting used up the held part 10033.
		Assert.Equal(0, MyGunParts.TList[10033].PartNum);
		Assert.True(ConfigOfGunBase.UserGunType.ContainsKey(1003));         // the player's at once, as a purchase
		// Toggling the panel rebuilds the list. The old row is destroyed, which Unity's overloaded
		// null check reports as sniper == null.
		yd.gameObject.SetActive(false);
		yd.gameObject.SetActive(true);
		Wait(() => sniper == null);
		Assert.Equal("x1", Row(1003).MyCount.text);

		SocketSend.SendMSG_102(Host.DeviceId);
		Wait(() => SocketReceive.result);
		Assert.True(ConfigOfGunBase.UserGunType.ContainsKey(1003));
		SocketSend.SendMSG_67(UserBo.ub.userId);
		Wait(() => SocketReceive.result);
		// On the server, part 10031 went from 1 to 0.
		Assert.Equal(0, MyGunParts.TList[10031].PartNum);
	}

	// ---- gear ----

	// A gear list panel (Equipment) under the shop's Dipan, by the name the buttons open it with.
	static Equipment Gear(string name, Transform dipan)
	{
		// Created inactive under the shop's Dipan, named by what the buttons open.
		Equipment eq = Scenes.Add<Equipment>(name, dipan, false);
		Transform e = eq.transform;
		eq.panel = Scenes.Add<UIPanel>("panel", e);
		eq.grid = Scenes.Add<UIGrid>("grid", eq.panel.transform);
		eq.icon = Scenes.Add<UITexture>("icon", e);
		eq.message = Scenes.Many<UILabel>("message", e, 3);
		eq.Mes = Scenes.Obj("Mes", e, false);
		eq.kuangs = Scenes.Objs("kuang", e, 6).Select(o => o.transform).ToArray();
		EquipItem row = Scenes.Add<EquipItem>("EquipItem");
		foreach (string n in new[] { "name", "bname", "detail", "buttonlabel", "money" })
			typeof(EquipItem).GetField(n).SetValue(row, Scenes.Add<UILabel>(n, row.transform));
		row.equipIcon = Scenes.Add<UITexture>("equipIcon", row.transform);
		row.cash = Scenes.Add<UISprite>("cash", row.transform);
		// The template is kept as a Transform, the type the panel clones rows from.
		eq.iTem = Scenes.Prefab(row.gameObject).transform;
		return eq;
	}

	[Fact]
	public void GearBoughtAndEquipped()
	{
		// The owned gear and all saved prefs are cleared, since the gear is kept in PlayerPrefs
		// ("UserEquip", "AddZ") and would otherwise carry over.
		UserEquip.UserEq.Clear();
		PlayerPrefs.DeleteAll();
		ChangeMenu menu = OldShop();
		DiPanControl dipan = menu.Dipan_.GetComponent<DiPanControl>();
		EquipmentMain main = Scenes.Add<EquipmentMain>("EquipmentMain", dipan.transform, false);
		main.MessageShow = Scenes.Obj("MessageShow", main.transform, false);
		main.messages = Scenes.Many<UILabel>("message", main.transform, 3);
		main.equipIcons = Scenes.Many<UITexture>("icon", main.transform, 7);
		main.nowTexture = Scenes.Add<UITexture>("now", main.transform);
		main.Mesgs = Scenes.Many<UILabel>("mesg", main.transform, 5);
		Equipment eq = Gear("Equipment", dipan.transform), store = Gear("BuJi", dipan.transform);
		// Panel order for Dipan: the overview, the owned list, then the store.
		dipan.panels = new[] { main.gameObject, eq.gameObject, store.gameObject };
		Texture2D hand = new Texture2D();
		// Registers a texture at the main-hand gun's picture path, so slot 5's icon can be
		// compared by reference below.
		Host.RegisterResource("gunspic/" + ConfigOfGunBase.GunBase[UserGuns.zhushouID].picId, hand);

		// The gear store: the shop's category 5, 补给.
		menu.SendMessage("Store_Click");
		menu.SendMessage("GUNType5_Click");
		Assert.True(store.gameObject.activeSelf);
		EquipItem helmet = Item<EquipItem>(store.grid.transform, r => r.eqID == 1);
		Assert.Equal("战术头盔", helmet.name.text);
		Assert.Equal("1000", helmet.money.text);
		helmet.SendMessage("OnClick");
		// The helmet gives a 5% life bonus.
		Assert.Contains("生命加成:5%[00ff00](+5%)[-]", store.message[1].text);
		helmet.SendMessage("BuyEquip");
		Assert.Equal("是否购买此装备？", Popup());
		Yes();
		Assert.Equal("购买成功！！！", Popup());
		// 8000 - 1000 = 7000 cash.
		Assert.Equal(7000, UserBo.ub.userMoney);
		menu.Return_Click();
		Assert.Equal("商城", ChangeMenu.nowPageTag);

		// Equip it from the slot on the overview.
		menu.SendMessage("ZhuangBei");
		// Slot 1 on the overview opens the owned-gear list.
		main.SendMessage("GetAction", 1);
		Assert.True(eq.gameObject.activeSelf);
		// One frame lets the list fill.
		Host.Run(1);
		EquipItem owned = Item<EquipItem>(eq.grid.transform, r => r.eqID == 1);
		Assert.Equal("装备", owned.buttonlabel.text);
		owned.SendMessage("BuyEquip");
		Assert.Equal("装备成功！！！", Popup());
		// Looked up again because the list was rebuilt after equipping.
		Assert.Equal("卸下", Item<EquipItem>(eq.grid.transform, r => r.eqID == 1).buttonlabel.text);

		menu.Return_Click();
		Assert.True(main.gameObject.activeSelf);
		// The second of the five bonus fields now holds the helmet's 5.
		Assert.Equal("0_5_0_0_0", PlayerPrefs.GetString("AddZ"));
		Assert.Equal("5%", main.Mesgs[1].text);
		Assert.Same(hand, main.equipIcons[5].mainTexture); // the main hand's gun (UserGuns)
		Assert.Contains("{\"id\":1,\"equipId\":1,\"location\":1,\"euiped\":1}", PlayerPrefs.GetString("UserEquip"));

		// The store lists the store's gear again after the owned list.
		menu.SendMessage("Store_Click");
		menu.SendMessage("GUNType5_Click");
		Host.Run(1);
		// After the owned list was shown, the store shows its own rows again, with a buy button.
		Assert.Equal("购买", Item<EquipItem>(store.grid.transform, r => r.eqID == 1).buttonlabel.text);

		// A second helmet bought: the saved gear reads back as a list of both.
		Item<EquipItem>(store.grid.transform, r => r.eqID == 1).SendMessage("BuyEquip");
		Yes();
		Assert.Equal("购买成功！！！", Popup());
		Assert.NotNull(Boomlagoon.JSON.JSONObject.Parse(PlayerPrefs.GetString("UserEquip")));
		// The saved gear is read back as if it came from the server, giving two helmets: the first
		// worn, the second not.
		SocketReceive.DealMSG49(PlayerPrefs.GetString("UserEquip"));
		Assert.Equal(new[] { 1, 0 }, UserEquip.UserEq.Select(e => e.euiped));

		// The helmet taken off from its slot: back on the overview, the slot shows no icon.
		menu.Return_Click();
		menu.SendMessage("ZhuangBei");
		// The helmet's slot shows its icon before it is taken off.
		Assert.True(main.equipIcons[0].gameObject.activeSelf);
		main.SendMessage("GetAction", 1);
		main.SendMessage("GoInEquip");
		Host.Run(1);
		// Looked up by ID, the owned entry's own id, rather than by eqID.
		Item<EquipItem>(eq.grid.transform, r => r.ID == 1).SendMessage("BuyEquip");
		Assert.Equal("卸下成功！", Popup());
		menu.Return_Click();
		Assert.True(main.gameObject.activeSelf);
		// Taking the helmet off returns every bonus field to 0.
		Assert.Equal("0_0_0_0_0", PlayerPrefs.GetString("AddZ"));
		Assert.False(main.equipIcons[0].gameObject.activeSelf);
	}

	// ---- the rules these rest on ----

	static void Ask(Action send)
	{
		// The request is sent and frames run until its reply has been dealt with, so the following
		// asserts read the server's answer.
		send();
		Wait(() => SocketReceive.result);
	}

	[Fact]
	public void Rules_RefusedWithoutPriceOrMaterials()
	{
		int me = UserBo.ub.userId;
		Ask(() => SocketSend.SendMSG_31_gunLevelup(me, 1001, 2));          // level 4 is sold for gold only
		Assert.False(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG_75(me, 1001));                        // 4 of 9 one-star modules, 2000 cash
		Assert.True(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG_75(me, 1001));                        // star 3 needs 8 two-star modules
		Assert.False(SocketReceive.issucceed);
		Assert.Equal(2, ConfigOfGunBase.UserGunType[1001].starLevel);
		Ask(() => SocketSend.SendMSG_73(me, 3, 4, 2));                     // 8 three-star modules, 4 held
		Assert.False(SocketReceive.issucceed);
		// Reset first, so a 0 after the request shows the craft was refused and is not a value
		// left from earlier.
		YinDi_heCheng.ifSucess = 0;
		Ask(() => SocketSend.SendMSG_65(me, 1006));                        // no 霰弹枪 parts
		Assert.Equal(0, YinDi_heCheng.ifSucess);
		Ask(() => SocketSend.SendMSG_64(me, 1, 3));                        // slot 3 opens at level 10
		Assert.False(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG_62(me, 14, 1));                       // skill 14 from level 12
		Assert.False(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG_62(me, 1, 20));                       // 20 x 20 gold, 200 held
		Assert.False(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG81(me, 1001));                         // owned already
		Assert.False(SocketReceive.issucceed);
		Ask(() => SocketSend.SendMSG_23_gunBuy(1001, me));
		Assert.False(SocketReceive.issucceed);

		Ask(() => SocketSend.SendMSG_102(Host.DeviceId));
		// Gold is untouched; cash is 8000 - 2000 for the one accepted star upgrade.
		Assert.Equal(new[] { 200, 6000 }, new[] { UserBo.ub.userVRmb, UserBo.ub.userMoney });
		Assert.Equal(new[] { 3, 2 }, new[] { ConfigOfGunBase.UserGunType[1001].gunLevel, ConfigOfGunBase.UserGunType[1001].starLevel });
		Ask(() => SocketSend.SendMSG_74(me));
		// 9 - 4 = 5 one-star modules remain, and the refused combine leaves the 4 three-star
		// modules.
		Assert.Equal(new[] { 5, 4 }, new[] { UserGunParts.ulist[1].count, UserGunParts.ulist[3].count });
	}

	[Fact]
	public void Faults_PreselectedItemsKeepTheOthersListed()
	{
		// A prompt (PopUp, ReadyInGame) opens the armory on a gun: every gun is still listed.
		UpmyGun um = Armory();
		// Preselects gun 1001, the way a prompt opens the armory.
		um.dingwei = 1001;
		um.gameObject.SetActive(true);
		Assert.Equal(2, um.grid.transform.childCount);
		Assert.Equal(1001, um.gunmes.ID);

		// Modules held without the one-star kind: the combine panel shows what is held.
		DuanZaoControl dz = Forge();
		// The reply is fed in directly, holding only 4 three-star modules, so the panel opens on
		// what is held.
		SocketReceive.DealMSG74("{\"userDebris\":[{\"debrisId\":3,\"count\":4}]}");
		dz.gameObject.SetActive(true);
		dz.SendMessage("ShowPanel", 1);
		MoKuaiControl mk = dz.objs[1].GetComponent<MoKuaiControl>();
		Assert.Equal("3星模块", mk.p_name.text);
		// 4 three-star modules at 4 per combine allow 1 combine.
		Assert.Equal(1, mk.canHCnum);
	}
}
