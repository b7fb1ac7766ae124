using UnityEngine;
using Xunit;

/// <summary>Mail, friends, events, gift codes and achievements against the server's stand-in.</summary>
public class SocialTests : ServerTest
{
	static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Scenes.Add<T>(name, parent, active); }

	/// <summary>Rows are copied from a template kept under an inactive holder, as a prefab would be.</summary>
	static Transform Prefabs() { return Scenes.Obj("prefabs", null, false).transform; }

	// ---- mail ----

	static MsgCheck MailBox()
	{
		MsgCheck box = Scenes.Add<MsgCheck>("Msg");
		Transform t = box.transform;
		box.ResultPanel = Add<UISprite>("ResultPanel", t);
		box.ResultText = Add<UILabel>("ResultText", t);
		box.SortLabel = new[] { null, Add<UILabel>("sort1", t), Add<UILabel>("sort2", t), Add<UILabel>("sort3", t) };
		box.Sort1 = Add<UISprite>("s1", t);
		box.Sort2 = Add<UISprite>("s2", t);
		box.Sort3 = Add<UISprite>("s3", t);
		box.MsgRes = Scenes.Obj("MsgRes", t, false);
		box.MsgDetail = Scenes.Obj("MsgDetail", t, false);
		Transform d = box.MsgDetail.transform;
		box.Detail_Reward = Scenes.Obj("reward", d);
		box.Detail_Close = Scenes.Obj("close", d);
		box.Detail_Invite = Scenes.Obj("invite", d);
		box.Detail_Sender = Add<UILabel>("sender", d);
		box.Detail_Date = Add<UILabel>("date", d);
		box.Detail_Content = Add<UILabel>("content", d);
		box.Detail_Time = Add<UILabel>("time", d);
		box.bt_recive = Scenes.Obj("recive", t);
		box.MsgBG = Add<UITexture>("MsgBG", t, false);
		box.itemparent = Add<UIGrid>("grid", box.MsgBG.transform).transform;
		MsgList row = Add<MsgList>("item", Prefabs());
		row.SendTarget = box.gameObject;
		row.MyTitle = Add<UILabel>("title", row.transform);
		row.MyDate = Add<UILabel>("date", row.transform);
		row.MySender = Add<UILabel>("sender", row.transform);
		row.Icon_New = Add<UISprite>("new", row.transform);
		row.Icon_Read = Add<UISprite>("read", row.transform);
		box.ListObj = row.gameObject;
		return box;
	}

	static MsgList Row(MsgCheck box, string title)
	{
		Transform rows = box.itemparent;
		return rows.childCount == 1 && rows.GetChild(0).GetComponent<MsgList>().MyTitle.text == title ? rows.GetChild(0).GetComponent<MsgList>() : null;
	}

	[Fact]
	public void MailboxListedReadAndClaimed()
	{
		LogInDevice1();
		MsgCheck.OpenMe = 0;
		MsgSystem.newMsg = 0;
		// Built before the request indicator, so its Update sees each list reply before the indicator takes it.
		MsgCheck box = MailBox();
		MsgSystem badge = Scenes.Add<MsgSystem>("MsgSystem");
		badge.Msg = Add<UISprite>("msg", badge.transform, false);
		badge.Gold = Add<UISprite>("gold", badge.transform, false);
		badge.War = Add<UISprite>("war", badge.transform, false);
		Scenes.Common();

		// Start polls msg 21: the newest unread mail is a friend's, so the badge shows.
		Assert.True(Host.RunUntil(() => badge.Msg.gameObject.activeSelf, 200));
		Assert.Equal(2, MsgSystem.newMsg);

		badge.SendMessage("OnClick");
		MsgList row = null;
		Assert.True(Host.RunUntil(() => (row = Row(box, "欢迎来到前线，指...")) != null, 200));
		Assert.Equal("系统", row.MySender.text);
		Assert.True(row.Icon_New.gameObject.activeSelf);
		Assert.Equal("好友(新)", box.SortLabel[2].text);
		row.SendMessage("OnClick");
		Assert.Equal("欢迎来到前线，指挥官！", box.Detail_Content.text);
		Assert.True(box.Detail_Close.activeSelf);
		box.SendMessage("ButtonAction", 5); // closed: msg 51 marks it read

		box.SendMessage("ButtonAction", 3);
		Assert.True(Host.RunUntil(() => (row = Row(box, "新兵补给：金砖x...")) != null, 200));
		row.SendMessage("OnClick");
		Assert.True(box.Detail_Reward.activeSelf);
		box.SendMessage("ButtonAction", 6); // msg 106: this mail's gold and cash
		Assert.True(Host.RunUntil(() => UserBo.ub.userVRmb == 250, 200));
		Assert.Equal(9000, UserBo.ub.userMoney);

		// Claim all finds nothing left; the list comes back with the mail claimed.
		Host.Run(5);
		box.SendMessage("ButtonAction", 4);
		Assert.True(Host.RunUntil(() => box.ResultText.text == "没有未领取的奖励" && Row(box, "新兵补给：金砖x...") != null, 200));
		Assert.True(Row(box, "新兵补给：金砖x...").Icon_Read.gameObject.activeSelf);
		Assert.Equal(250, UserBo.ub.userVRmb);

		// The system tab again: the mail read before stays read.
		box.SendMessage("ButtonAction", 1);
		Assert.True(Host.RunUntil(() => (row = Row(box, "欢迎来到前线，指...")) != null, 200));
		Assert.True(row.Icon_Read.gameObject.activeSelf);

		// The message-board detail shows a mail by its id.
		MessageContens.MessID = GetMessage.messagelist[0].id;
		MessageContens.type = 1;
		Liuyaninfo board = Scenes.Add<Liuyaninfo>("Liuyan", null, false);
		board.say = Add<UILabel>("say", board.transform);
		board.labels = new[] { Add<UILabel>("from", board.transform), Add<UILabel>("date", board.transform) };
		board.juxian = Add<UISprite>("juxian", board.transform);
		board.gameObject.SetActive(true);
		Assert.Equal("欢迎来到前线，指挥官！", board.say.text);
		Assert.Equal("sys", board.juxian.spriteName);

		// The friend's mail read too, the list closed: the poll a second later clears the badge.
		box.SendMessage("ButtonAction", 2);
		Assert.True(Host.RunUntil(() => (row = Row(box, "一起去打僵尸吧！")) != null, 200));
		Assert.Equal("战友02", row.MySender.text);
		row.SendMessage("OnClick");
		box.SendMessage("ButtonAction", 5);
		box.SendMessage("ButtonAction", 0);
		Assert.True(Host.RunUntil(() => !badge.Msg.gameObject.activeSelf, 100));
		Assert.Equal(0, MsgSystem.newMsg);
	}

	// ---- friends ----

	[Fact]
	public void FriendListAndAFriendsDetails()
	{
		LogInDevice1();
		Scenes.Common();
		DiPanControl dipan = Scenes.Add<DiPanControl>("Dipan");
		FriendShow show = Add<FriendShow>("FriendShow", dipan.transform, false);
		show.grid = Add<UIGrid>("grid", Add<UIPanel>("scroll", show.transform).transform);
		FriendInfo item = Add<FriendInfo>("friend", Prefabs());
		item.Labels = Scenes.Many<UILabel>("label", item.transform, 3);
		item.junxian = Add<UISprite>("junxian", item.transform);
		show.item = item.gameObject;
		GameObject info = Scenes.Obj("FriendInfo", dipan.transform, false);
		dipan.panels = new[] { show.gameObject, info };
		// The menu's own Start builds its home page, which is not this job.
		ChangeMenu menu = Scenes.Add<ChangeMenu>("ChangeMenu");
		menu.enabled = false;
		menu.Dipan_ = dipan.gameObject;

		menu.AllFriend(string.Empty);
		Assert.True(Host.RunUntil(() => show.grid.transform.childCount == 1, 200));
		FriendInfo row = show.grid.transform.GetChild(0).GetComponent<FriendInfo>();
		Assert.Equal(new[] { "战友02", JunXian.junxian[8].rankName, "10002" }, System.Array.ConvertAll(row.Labels, l => l.text));
		Assert.Equal(JunXian.junxian[8].rankId.ToString(), row.junxian.spriteName);

		// Msg 8 reads the friend; the player's own data stays his.
		row.SendMessage("OnClick");
		Assert.True(Host.RunUntil(() => info.activeSelf, 200));
		Assert.False(show.gameObject.activeSelf);
		Assert.Equal("Haoyou", ChangeMenu.nowPageTag);
		Assert.Equal(10001, UserBo.ub.userId);
		Assert.Equal("勇士01", UserBo.ub.userName);
	}

	// ---- events ----

	/// <summary>The events screen: its five panels (each with its out animation and scroll "obj"), the VIP rows and the toast bar.</summary>
	static HUODONG Events(out Huodong_MsgBar bar)
	{
		HUODONG h = Scenes.Add<HUODONG>("HUODONG", null, false);
		Transform t = h.transform, prefabs = Prefabs();
		h.money_T = Add<UILabel>("money", t);
		h.gold_T = Add<UILabel>("gold", t);
		h.vip_level = Add<UILabel>("vip", t);
		GameObject Panel(string name)
		{
			GameObject p = Scenes.Obj(name, t, false);
			p.AddComponent<Animation>();
			Add<UIScrollView>("obj", p.transform);
			return p;
		}
		h.SC = Panel("SC");
		h.VIP = Panel("VIP");
		h.LJCZ = Panel("LJCZ");
		h.HYD = Panel("HYD");
		h.JL = Panel("JL");
		h.libao = Scenes.Obj("libao", t);
		h.button = new Transform[6];
		for (int i = 0; i < 6; i++) h.button[i] = Scenes.Obj("button" + (i + 1), t).transform;
		h.selectIcon = Scenes.Obj("select", t).transform;
		h.backTextrue = Add<UITexture>("back", t);
		h.backTextrue.gameObject.AddComponent<UIDragScrollView>();
		h.ts = new[] { new Texture2D(), new Texture2D(), new Texture2D() };
		h.jiantou = Scenes.Obj("jiantou", t);
		h.jiantou2 = Scenes.Obj("jiantou2", t);
		h.jian_tou = Scenes.Obj("jian_tou", t);
		h.jian_tou2 = Scenes.Obj("jian_tou2", t);
		h.pan = Scenes.Obj("pan", t).transform;
		h.vip_grid = Add<UIGrid>("grid", h.VIP.transform.Find("obj"));
		h.vip_grid.gameObject.AddComponent<UICenterOnChild>();
		vipItem vip = Add<vipItem>("vip", prefabs);
		vip._name = Add<UILabel>("name", vip.transform);
		vip._miaoshu = Add<UILabel>("desc", vip.transform);
		vip._need = Add<UILabel>("need", vip.transform);
		vip._dec = Scenes.Obj("unlocked", vip.transform);
		vip._value = Add<UISprite>("value", Scenes.Obj("bar", vip.transform).transform);
		h.vip_item = vip.gameObject;

		// The sign-in page: the days' list (JLList on its scroll "obj", rows JLMes) with the reward detail (LBMes2),
		// and the achievements' list (rows AchievementItem, each with its claim request JLMes).
		Transform jl = h.JL.transform;
		LBMes2 detail = Add<LBMes2>("libao", jl, false);
		detail.grid = Add<UIGrid>("grid", Add<UIPanel>("panel", detail.transform).transform);
		detail.item = Scenes.Obj("reward", prefabs);
		detail.num = Add<UILabel>("num", detail.transform);
		detail._name = Add<UILabel>("name", detail.transform);
		detail.pic = Add<UITexture>("pic", detail.transform);
		JLList days = jl.Find("obj").gameObject.AddComponent<JLList>();
		days.grid = Add<UIGrid>("grid", days.transform);
		JLMes day = Add<JLMes>("day", prefabs);
		day.col = Add<BoxCollider>("col", day.transform);
		day.col.gameObject.AddComponent<UISprite>();
		day.hadDone = Scenes.Obj("done", day.transform, false);
		day.Bao = Add<UISprite>("bao", day.transform);
		day._name = Add<UILabel>("name", day.transform);
		day.pic = Add<UITexture>("pic", day.transform);
		day._num = Add<UILabel>("num", day.transform);
		day.dec = Add<UILabel>("dec", day.transform);
		day.lbmes = detail.gameObject;
		day.buttons = Scenes.Obj("buttons", day.transform, false);
		days.item = day.gameObject;
		JLList achieves = Add<JLList>("chengjiu", jl);
		achieves.grid = Add<UIGrid>("grid", achieves.transform);
		AchievementItem a = Add<AchievementItem>("item", prefabs);
		a.mes = Scenes.Many<UILabel>("label", a.transform, 3);
		a.GetPic = Scenes.Objs("obj", a.transform, 2, false);
		a.obj = Scenes.Objs("obj", a.transform, 3, false);
		a.obj[2].AddComponent<UISlider>();
		a.ShowPic = Scenes.Objs("obj", a.transform, 5, false);
		a.xszd = a.gameObject;
		JLMes claim = a.gameObject.AddComponent<JLMes>();
		claim.itemType = "chengjiu";
		claim.col = Add<BoxCollider>("col", a.transform);
		claim.col.gameObject.AddComponent<UILabel>();
		claim.Bao = Add<UISprite>("bao", a.transform);
		claim.pic = Add<UITexture>("pic", a.transform);
		claim._name = Add<UILabel>("name", a.transform);
		claim._num = Add<UILabel>("num", a.transform);
		claim.dec = Add<UILabel>("dec", a.transform);
		claim.statue = Add<UILabel>("statue", a.transform);
		claim.lbmes = Scenes.Obj("lbmes", a.transform);
		achieves.item = a.gameObject;

		// The daily-activity page: today's points and the tasks' list (HYDList on its scroll "obj", rows HYDmes);
		// three reward boxes open their bundle (LBMes).
		Transform hyd = h.HYD.transform;
		HYDList tasks = hyd.Find("obj").gameObject.AddComponent<HYDList>();
		tasks.grid = Add<UIGrid>("grid", tasks.transform);
		tasks.hyd = Add<UILabel>("hyd", hyd);
		HYDmes task = Add<HYDmes>("task", prefabs);
		task.dec = Add<UILabel>("dec", task.transform);
		task._num = Add<UILabel>("num", task.transform);
		task.hadDone = Scenes.Obj("done", task.transform, false);
		tasks.item = task.gameObject;
		LBMes bundle = Add<LBMes>("bundle", hyd, false);
		bundle.grid = Add<UIGrid>("grid", Add<UIPanel>("panel", bundle.transform).transform);
		bundle.item = detail.item;
		bundle.num = Add<UILabel>("num", bundle.transform);
		bundle._name = Add<UILabel>("name", bundle.transform);
		bundle.pic = Add<UITexture>("pic", bundle.transform);
		tasks.lbmes = bundle.gameObject;
		foreach (SendMessageTo box in Scenes.Many<SendMessageTo>("box", hyd, 3))
		{
			box.tager = tasks.gameObject;
			box.functionname = "ShowLibao";
			box.getType = SendMessageTo.Type._int;
			box.inter = int.Parse(box.name.Substring(3)) + 1;
		}

		bar = Add<Huodong_MsgBar>("MsgBar", null);
		bar.gameObject.AddComponent<Animation>();
		bar.HuoDong = h.gameObject;
		bar.MsgBar = Add<UISprite>("bar", bar.transform, false);
		bar.MsgText = Add<UILabel>("text", bar.transform);
		bar.MsgText.gameObject.AddComponent<Animation>();
		return h;
	}

	static void Reset20()
	{
		Localization.language = "中文";
		HUODONG.NowPanel = 0;
		HUODONG.HDLocation = 1;
		Huodong_MsgBar.myText = string.Empty;
	}

	[Fact]
	public void TopUpEvents_VipFirstAndCumulative()
	{
		LogInDevice1();
		Reset20();
		server.PayBilled(10001, "1"); // 60 gold bought, as the billing service reports it
		Scenes.Common();
		HUODONG h = Events(out Huodong_MsgBar bar);
		SClist first = h.SC.AddComponent<SClist>();
		first.gun_pic = Add<UITexture>("pic", h.SC.transform);
		first.gun_name = Add<UILabel>("name", h.SC.transform);
		first.gun_num = Add<UILabel>("num", h.SC.transform);
		first.button = Scenes.Obj("get", h.SC.transform, false);
		first.hadGetobj = Scenes.Obj("had", h.SC.transform, false);
		Transform obj = h.LJCZ.transform.Find("obj");
		LJCZList tiers = obj.gameObject.AddComponent<LJCZList>();
		tiers.grid = Add<UIGrid>("grid", obj);
		tiers.jiantou = Scenes.Obj("j1", obj);
		tiers.jiantou2 = Scenes.Obj("j2", obj);
		LJZCitem tier = Add<LJZCitem>("tier", Prefabs());
		tier._num = Add<UILabel>("num", tier.transform);
		tier._dec = Add<UILabel>("dec", tier.transform);
		tier._button = Add<UILabel>("button", tier.transform);
		tier._bg = Add<UISprite>("bg", tier.transform);
		tiers.item = tier.gameObject;

		// Opening shows tab 1, the first top-up gift (msg 53): claimable once.
		h.gameObject.SetActive(true);
		Assert.True(Host.RunUntil(() => first.button.activeSelf, 200));
		Assert.Equal("x50", first.gun_num.text);
		first.SendMessage("GetReward");
		Assert.True(Host.RunUntil(() => first.hadGetobj.activeSelf, 200));
		Assert.Equal(13000, UserBo.ub.userMoney);
		Assert.Equal(310, UserBo.ub.userVRmb);
		first.SendMessage("GetReward");
		Assert.True(Host.RunUntil(() => !ShuJuQingQiu.quan_.activeSelf, 200));
		Assert.False(SocketReceive.issucceed);
		Assert.Equal(13000, UserBo.ub.userMoney);
		// Closed and opened again from the menu (which only hides and shows the screen): tab 1 shows again.
		h.gameObject.SetActive(false);
		h.gameObject.SetActive(true);
		Assert.True(h.SC.activeSelf);

		// VIP (msg 52): 60 gold topped up unlocks VIP1, VIP2 shows the way to 300.
		h.SendMessage("GetButtonAction", 2);
		Assert.True(Host.RunUntil(() => h.vip_grid.transform.childCount == 3, 200));
		vipItem vip2 = h.vip_grid.transform.Find("vip02").GetComponent<vipItem>();
		Assert.True(h.vip_grid.transform.Find("vip01").GetComponent<vipItem>()._dec.activeSelf);
		Assert.Equal("充值(60/300)金砖解锁", vip2._need.text);
		Assert.Equal(0.2f, vip2._value.fillAmount, 3);
		Assert.Equal("1", h.vip_level.text);

		// Cumulative top-up (msg 54): tier 1 claimed once (msg 58 type 2), with the toast.
		h.SendMessage("GetButtonAction", 3);
		Assert.True(Host.RunUntil(() => tiers.grid.transform.childCount == 3, 200));
		LJZCitem row = tiers.grid.transform.GetChild(0).GetComponent<LJZCitem>();
		Assert.Equal("点击领取", row._button.text);
		Assert.Equal("未达成", tiers.grid.transform.GetChild(1).GetComponent<LJZCitem>()._button.text);
		row.SendMessage("GetAction");
		Assert.True(Host.RunUntil(() => row._button.text == "已领取" && bar.MsgBar.gameObject.activeSelf, 200));
		Assert.Equal("您已成功领取奖励！", bar.MsgText.text);
		Assert.Equal(16000, UserBo.ub.userMoney);
		h.SendMessage("GetButtonAction", 1);
		Assert.True(Host.RunUntil(() => !h.LJCZ.activeSelf, 200));
		h.SendMessage("GetButtonAction", 3);
		Assert.True(Host.RunUntil(() => tiers.grid.transform.childCount == 3 && tiers.grid.transform.GetChild(0).GetComponent<LJZCitem>()._islingqu == 2, 200));
	}

	[Fact]
	public void SignInOnceAndDailyActivity()
	{
		LogInDevice1();
		Reset20();
		Scenes.Common();
		HUODONG h = Events(out Huodong_MsgBar bar);
		h.gameObject.SetActive(true);
		Host.Run(2);

		// Sign-in (msg 57): the list builds a row for each day the server sends, day 1 claimable; its detail lists the reward; claimed once (msg 58 type 3).
		h.SendMessage("GetButtonAction", 6);
		Transform grid = h.JL.transform.Find("obj/grid");
		Assert.True(Host.RunUntil(() => grid.childCount == 5, 200));
		JLMes day = grid.GetChild(0).GetComponent<JLMes>();
		LBMes2 detail = day.lbmes.GetComponent<LBMes2>();
		Assert.Equal("可领取", day._num.text);
		Assert.Equal("第1天：钞票x1000", day.dec.text);
		Assert.Equal("未达到", grid.GetChild(1).GetComponent<JLMes>()._num.text);
		Assert.Equal("第2天：钞票x2000", grid.GetChild(1).GetComponent<JLMes>().dec.text);
		day.SendMessage("ShowLibao");
		Assert.Equal("1000", detail.num.text);
		Assert.Equal("钞票", detail._name.text);
		Assert.True(day.buttons.activeSelf);
		day.SendMessage("GetActionDo");
		Assert.True(Host.RunUntil(() => day.hadDone.activeSelf, 200));
		Assert.Equal(9000, UserBo.ub.userMoney);
		Assert.Equal("您已成功领取奖励！", Huodong_MsgBar.myText);
		day.SendMessage("GetActionDo");
		Assert.True(Host.RunUntil(() => !ShuJuQingQiu.quan_.activeSelf, 200));
		Assert.False(SocketReceive.issucceed);
		Assert.Equal(9000, UserBo.ub.userMoney);

		// Daily activity (msg 59): today's points, a row for each task with its points and whether it is done today;
		// the third box lists its rewards.
		h.SendMessage("GetButtonAction", 4);
		Transform tasks = h.HYD.transform.Find("obj/grid");
		Assert.True(Host.RunUntil(() => tasks.childCount == 3, 200));
		Assert.Equal("40", h.HYD.transform.Find("hyd").GetComponent<UILabel>().text);
		HYDmes signed = tasks.GetChild(0).GetComponent<HYDmes>(), mail = tasks.GetChild(1).GetComponent<HYDmes>();
		Assert.Equal(new[] { "每日签到", "40", "领取邮件奖励", "30" }, new[] { signed.dec.text, signed._num.text, mail.dec.text, mail._num.text });
		Assert.True(signed.hadDone.activeSelf);
		Assert.False(mail.hadDone.activeSelf);
		LBMes bundle = h.HYD.transform.Find("bundle").GetComponent<LBMes>();
		h.HYD.transform.Find("box2").SendMessage("OnClick");
		Assert.True(bundle.gameObject.activeSelf);
		Assert.Equal("10", bundle.num.text);
		Assert.Equal("金砖", bundle._name.text);
		Assert.Equal(1, bundle.grid.transform.childCount);
	}

	// ---- gift codes ----

	[Fact]
	public void GiftCodeRedeemedOnceAndABadOneRefused()
	{
		LogInDevice1();
		Scenes.Common();
		DuiHuanMa panel = Scenes.Add<DuiHuanMa>("DuiHuanMa");
		Transform t = panel.transform;
		panel.duihuanma = Scenes.Obj("duihuanma", t, false);
		panel.maLabel = Add<UILabel>("ma", t);
		panel.objs = Scenes.Objs("obj", t, 3, false);
		panel.objs[2].AddComponent<AudioSource>();
		panel.loding = Scenes.Obj("loding", t, false);
		panel.Item = Scenes.Obj("item", Scenes.Obj("items", t).transform).transform;
		panel.gun = Add<UITexture>("gun", t);
		panel.equip = Add<UITexture>("equip", t);
		panel.money = Add<UISprite>("money", t);
		panel.name_cunt = Scenes.Many<UILabel>("label", t, 2);
		UILabel popup = Find("PopupPanel").GetComponent<PopupPanel>().label;

		panel.SendMessage("ShowThis");
		Assert.True(panel.duihuanma.activeSelf);
		panel.maLabel.text = "XINSHOU2014";
		panel.SendMessage("GetMass");
		Assert.True(Host.RunUntil(() => panel.objs[1].activeSelf, 200));
		Assert.Equal(10000, UserBo.ub.userMoney);
		Assert.Equal(220, UserBo.ub.userVRmb);
		Assert.Equal(3, panel.Item.parent.childCount); // the template and a row for each reward
		Assert.Equal("金砖", panel.name_cunt[0].text);
		Assert.Equal("x20", panel.name_cunt[1].text);

		panel.SendMessage("CloseThis");
		panel.SendMessage("ShowThis");
		panel.SendMessage("GetMass");
		Assert.True(Host.RunUntil(() => popup.text == "兑换码已使用", 200));
		panel.maLabel.text = "NOSUCHCODE";
		panel.SendMessage("GetMass");
		Assert.True(Host.RunUntil(() => popup.text == "兑换码不存在", 200));
		Assert.True(panel.objs[0].activeSelf);
		Assert.Equal(10000, UserBo.ub.userMoney);

		// A code that gives a skill the player does not own yet (msg 61) and parts (msg 74): both become the player's.
		SocketSend.SendMSG_61(UserBo.ub.userId);
		Assert.True(Host.RunUntil(() => SocketReceive.result, 200));
		SocketReceive.result = false;
		SocketSend.SendMSG_74(UserBo.ub.userId);
		Assert.True(Host.RunUntil(() => SocketReceive.result, 200));
		Assert.False(UserHadSkill.UList.ContainsKey(2) || UserGunParts.ulist.ContainsKey(2));
		panel.maLabel.text = "JINENG2014";
		panel.SendMessage("GetMass");
		Assert.True(Host.RunUntil(() => panel.objs[1].activeSelf, 200));
		Assert.Equal("2星模块", panel.name_cunt[0].text);
		Assert.Equal(new[] { 1, 3 }, new[] { UserHadSkill.UList[2].count, UserGunParts.ulist[2].count });
	}

	// ---- achievements ----

	[Fact]
	public void AchievementClaimedAndTheWallSumsPoints()
	{
		LogInDevice1();
		Scenes.Common();
		Reset20();
		HUODONG h = Events(out _);
		h.gameObject.SetActive(true);
		Host.Run(2);

		// The achievement list of msg 57 builds a row for each (the item and its claim request JLMes together), sending
		// each its index; a claimable one moves the list to y -400.
		h.SendMessage("GetButtonAction", 6);
		Transform list = h.JL.transform.Find("chengjiu"), grid = list.Find("grid");
		Assert.True(Host.RunUntil(() => grid.childCount == 4 && list.localPosition.y == -400, 200));
		AchievementItem[] rows = { grid.GetChild(0).GetComponent<AchievementItem>(), grid.GetChild(1).GetComponent<AchievementItem>() };
		Assert.Equal("初出茅庐", rows[0].mes[0].text);
		Assert.True(rows[0].obj[0].activeSelf); // level 5 reached: claimable
		Assert.True(rows[1].obj[0].activeSelf); // 8000 cash held

		// The wall, the menu's page "Achievement" (DiPanControl): msg 26 asked, the wall opened in its callback; nothing held yet.
		DiPanControl dipan = Scenes.Add<DiPanControl>("Dipan");
		ChengJiu wall = Add<ChengJiu>("Achievement", dipan.transform, false);
		wall.items = Add<UIPanel>("items", wall.transform).transform;
		wall.Chengjiu_ = wall.transform;
		wall.chengjiuzonghe = Add<UILabel>("total", wall.transform);
		wall.items_ = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			wall.items_[i] = Scenes.Obj("slot" + i, wall.items).transform;
			Add<UILabel>("Label", wall.items_[i]);
			Add<UILabel>("Label1", wall.items_[i]);
			Add<UILabel>("Label2", wall.items_[i]);
			Add<UILabel>("Label3", wall.items_[i]);
		}
		dipan.panels = new[] { wall.gameObject };
		ChangeMenu menu = Scenes.Add<ChangeMenu>("ChangeMenu");
		menu.enabled = false; // its Start builds the home page, which is not this job
		menu.Dipan_ = dipan.gameObject;
		menu.bottom_ = Scenes.Obj("bottom");
		menu.wepon_menu = Add<ChangeWeaponMenu>("weapon", null, false);
		menu.SendMessage("ChengJiu");
		Assert.True(Host.RunUntil(() => wall.gameObject.activeSelf, 200));
		Assert.Equal("成就点数:0", wall.chengjiuzonghe.text);
		dipan.SendMessage("PanelOption", "Null");

		rows[0].GetAcieve(); // 500 cash (msg 58 type 5)
		Assert.True(Host.RunUntil(() => !rows[0].GetComponent<JLMes>().col.enabled, 200));
		Assert.Equal(8500, UserBo.ub.userMoney);
		rows[1].GetAcieve(); // 20 gold
		Assert.True(Host.RunUntil(() => !rows[1].GetComponent<JLMes>().col.enabled, 200));
		Assert.Equal(220, UserBo.ub.userVRmb);
		Assert.Equal(8500, UserBo.ub.userMoney);
		// Shown again, a claimed one offers no claim.
		rows[0].SendMessage("GetAction", 0);
		Assert.False(rows[0].obj[0].activeSelf);
		Assert.True(rows[0].obj[1].activeSelf);

		// Opened again: the two claimed are held (msg 26), each in its slot, points summed; the server list stays.
		GameServerBo.gslist = new System.Collections.Generic.List<GameServerBo> { new GameServerBo() };
		menu.SendMessage("ChengJiu");
		Assert.True(Host.RunUntil(() => wall.gameObject.activeSelf, 200));
		Assert.Single(GameServerBo.gslist);
		Assert.Equal("成就点数:30", wall.chengjiuzonghe.text);
		Assert.Equal("初出茅庐", wall.items_[0].Find("Label1").GetComponent<UILabel>().text);
		Assert.Equal("20", wall.items_[1].Find("Label3").GetComponent<UILabel>().text);
	}
}
