using UnityEngine;
using Xunit;

/// <summary>Recharge and exchange, settings, share, player info against the server's stand-in.</summary>
public class PayTests : ServerTest
{
	static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Scenes.Add<T>(name, parent, active); }

	// ---- recharge and exchange ----

	/// <summary>The main menu with its recharge panel, as the Main scene holds them.</summary>
	static MainMenu Recharge(out ChongZhi pay)
	{
		MainMenu menu = Scenes.Recharge(Scenes.Add<MainMenu>("Menu"));
		pay = menu._chongzhi.GetComponent<ChongZhi>();
		return menu;
	}

	static void AwaitReply() { Assert.True(Host.RunUntil(() => SocketReceive.result, 200)); }

	/// <summary>The request indicator takes the reply and calls the panel back.</summary>
	static void AwaitCallback() { Assert.True(Host.RunUntil(() => !ShuJuQingQiu.quan_.activeSelf, 200)); }

	[Fact]
	public void RechargeUnpaidThenPaid_GoldToCash_StaminaPanel()
	{
		LogInDevice1();
		Scenes.Common();
		Host.Platform = RuntimePlatform.Android;
		Talking.MM = true;
		Localization.language = "English";
		MainMenu menu = Recharge(out ChongZhi pay);
		// The money bar shows while one of its pages (here the recharge panel) is open.
		IhaveMoney bar = Add<IhaveMoney>("IhaveMoney", null);
		bar.obj = Scenes.Obj("bar", bar.transform);
		Transform b = bar.obj.transform;
		bar.objs = new[] { pay.gameObject };
		bar.Money = Add<UILabel>("Money", b);
		bar.Gold = Add<UILabel>("Gold", b);
		bar.gold_up = Add<UILabel>("gold_up", b);
		bar.gold_dn = Add<UILabel>("gold_dn", b);
		bar.money_up = Add<UILabel>("money_up", b);
		bar.money_dn = Add<UILabel>("money_dn", b);
		bar.GoldObj = Scenes.Obj("GoldIcon", b);
		bar.GoldObj.AddComponent<Animation>();
		bar.MoneyObj = Scenes.Obj("MoneyIcon", b);
		bar.MoneyObj.AddComponent<Animation>();

		// Entering recharge asks msg 66 (exchange units left), then the gold packages (US price in English).
		menu.SendMessage("Jinruchongzhi");
		Assert.True(Host.RunUntil(() => pay.gameObject.activeSelf, 200));
		Assert.Equal(10, CashShow.exchangeGoldTime);
		menu.GoldObj();
		Transform rows = menu._chongzhijin.GetComponent<GoldShow>().Cash;
		Assert.Equal(3, rows.childCount);
		GoldContents first = rows.GetChild(0).GetComponent<GoldContents>();
		Assert.Equal(new[] { "60金砖", "60", "0.99$" }, System.Array.ConvertAll(first.goldNum, l => l.text));

		// The billing service leaves it unpaid: no gold. Its answer comes on a later frame, so the
		// analytics event carries this order's text.
		first.SendMessage("Chongzhi_Click");
		Assert.Contains("com.evtevia.game.hunter.CustomUnityPlayerActivity.payWrapperMM.Unity_Order(1, 10001, 2DUI/Camera/AllPanels/Anchor_center/充值, ZhifuResult)", AndroidJavaObject.Calls);
		Assert.False(pay.zhifuLoad.activeSelf);
		Host.Step();
		Assert.False(ChongZhi.zhifuflag);
		Assert.True(pay.zhifuLoad.activeSelf);
		Assert.Equal("购买失败", TalkingDataGA.Events[^1].Key);
		Assert.Equal("中国移动", TalkingDataGA.Events[^1].Value["方式"]);
		AwaitReply();
		Assert.Equal(200, UserBo.ub.userVRmb);

		// Paid through Alipay from the confirm dialog: the test's own call is the only way to a paid answer.
		ChongzhiShow confirm = Add<ChongzhiShow>("confirm", pay.transform, false);
		confirm.LabelNum = Add<UILabel>("num", confirm.transform);
		confirm.LabelNum2 = Add<UILabel>("num2", confirm.transform);
		confirm.ALL = pay.gameObject;
		confirm.MyGame = confirm.gameObject;
		confirm.gameObject.SetActive(true);
		Assert.Equal("短信支付6元购买60块金砖", confirm.LabelNum.text);
		AndroidJavaObject.BillingPaid = true;
		server.PayBilled(10001, "1"); // the billing service's notice to the game server
		confirm.SendMessage("ZhifuBao");
		Host.Step();
		Assert.True(ChongZhi.zhifuflag);
		Assert.Equal("支付宝", TalkingDataGA.Events[^1].Value["方式"]);
		AwaitReply(); // msg 8
		Assert.Equal(260, UserBo.ub.userVRmb);
		Host.Run(2);
		Assert.Equal("260", bar.Gold.text);
		Assert.Equal("60", bar.gold_up.text);

		// Gold to cash: 2 units of 10 gold for 100 cash each (msg 47).
		menu.CashObj();
		CashShow cash = menu._chongzhiItem.GetComponent<CashShow>();
		Assert.Equal("10", cash.nowCount.text);
		cash.inputNum.value = "2";
		cash.ShowMes();
		Assert.Equal("20", cash.Cgold.text);
		Assert.Equal("200", cash.Ccash.text);
		cash.SendMessage("DuiHuan");
		AwaitCallback();
		Assert.Equal(240, UserBo.ub.userVRmb);
		Assert.Equal(8200, UserBo.ub.userMoney);
		Assert.Equal(8, CashShow.exchangeGoldTime);

		// Stamina: msg 66 opens the stamina panel with the time to the next point.
		menu.Jinrutili();
		Assert.True(Host.RunUntil(() => menu._tili.activeSelf, 200));
		Assert.False(pay.gameObject.activeSelf);
		Assert.InRange(UserPower.addPowerTime, 1, 300);
		Assert.Equal(8, CashShow.exchangeGoldTime);
	}

	[Fact]
	public void ExchangeRefusedWithoutGold()
	{
		LogInDevice1();
		Scenes.Common();
		SocketSend.SendMSG_102("device-2"); // 60 gold
		Assert.True(Host.RunUntil(() => SocketReceive.result, 200));
		MainMenu menu = Recharge(out ChongZhi pay);
		menu.SendMessage("Jinruchongzhi");
		Assert.True(Host.RunUntil(() => pay.gameObject.activeSelf, 200));
		menu.CashObj();
		CashShow cash = menu._chongzhiItem.GetComponent<CashShow>();
		cash.inputNum.value = "6";
		cash.SendMessage("DuiHuan");
		AwaitCallback();
		Assert.Equal(0, UserBo.ub.userVRmb);
		Assert.Equal(5600, UserBo.ub.userMoney);

		// The panel lets no unit through now; a request sent past it is refused by the server.
		cash.AddCC(1);
		Assert.Equal("0", cash.inputNum.value);
		cash.inputNum.value = "1";
		cash.SendMessage("DuiHuan");
		AwaitCallback();
		Assert.Equal(0, UserBo.ub.userVRmb);
		Assert.Equal(5600, UserBo.ub.userMoney);
	}

	// ---- settings ----

	[Fact]
	public void SettingsSavedAndAppliedByTheCamera()
	{
		Host.Reset();
		Scenes.Add<AudioSource>("Audio", null);
		TeXiaoKaiGuan cam = Scenes.Add<TeXiaoKaiGuan>("Camera", null);
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<Camera>();
		cam.scripts = new MonoBehaviour[] { Scenes.Add<UISprite>("effect", null) };
		cam.parts = new[] { Scenes.Obj("part", null) };
		cam.panels = new[] { Scenes.Obj("choose", null), Scenes.Obj("left", null, false), Scenes.Obj("right", null, false), Scenes.Obj("ui", null, false) };
		Option option = Scenes.Add<Option>("Option", null, false);
		option.backicon = new[] { Scenes.Obj("mark", option.transform).transform, Scenes.Obj("leftPos", option.transform).transform, Scenes.Obj("rightPos", option.transform).transform };
		option.backicon[1].localPosition = new Vector3(-100, 0, 0);
		option.backicon[2].localPosition = new Vector3(100, 0, 0);
		option.muIcon = new[] { Add<UISprite>("sound", option.transform), Add<UISprite>("music", option.transform) };
		option.us = Add<UISlider>("quality", option.transform);
		Host.Step(); // the camera's Start: quality 0 turns the effects off

		Assert.False(cam.scripts[0].enabled);
		Assert.False(cam.parts[0].activeSelf);
		option.gameObject.SetActive(true);
		Assert.Equal("关", option.muIcon[0].spriteName);
		Assert.Equal("right", PlayerPrefs.GetString("left_right"));
		Assert.True(cam.panels[2].activeSelf);

		option.SendMessage("SoundB");
		option.SendMessage("MusicB");
		option.us.value = 0.65f;
		option.QUILITESETING();
		option.SendMessage("LeftRight", "left");
		Assert.Equal("FlagTrue", PlayerPrefs.GetString("Sound"));
		Assert.Equal("FlagTrue", PlayerPrefs.GetString("Music"));
		Assert.False(AudioListener.pause);
		Assert.Equal(6, PlayerPrefs.GetInt("quality"));
		Assert.True(cam.scripts[0].enabled);
		Assert.True(cam.parts[0].activeSelf);
		Assert.Equal("left", TeXiaoKaiGuan.Left_Right);
		Assert.True(cam.panels[1].activeSelf);
		Assert.False(cam.panels[2].activeSelf);
		Assert.Equal(-100f, option.backicon[0].position.x);

		option.SendMessage("MusicB");
		Assert.True(GameObject.Find("Audio").GetComponent<AudioSource>().mute);
		Assert.Equal("FlagFalse", PlayerPrefs.GetString("Music"));
		option.SendMessage("SoundB");
		Assert.True(AudioListener.pause);

		// Opened again, the panel reads what was saved.
		option.gameObject.SetActive(false);
		option.gameObject.SetActive(true);
		Assert.Equal("关", option.muIcon[1].spriteName);
		Assert.Equal(0.6f, option.us.value, 3);
		Assert.Equal("left", PlayerPrefs.GetString("left_right"));
		AudioListener.pause = false;
	}

	// ---- share ----

	[Fact]
	public void ShareThroughAPlatformShowsTheOutcome()
	{
		Host.Reset();
		TencentWeibo.instance.Logout();
		ShareMessage share = Scenes.Add<ShareMessage>("Share", null);
		Transform t = share.transform;
		share.sprites = new[] { Add<UISprite>("sina", t), Add<UISprite>("tencent", t), Add<UISprite>("facebook", t), Add<UISprite>("twitter", t) };
		share.FenXiang = Add<TweenPosition>("FenXiang", t);
		share.labels = Scenes.Many<UILabel>("label", t, 4);
		share.weiboicon = Add<UISprite>("icon", t);
		share.nowshare = new[] { Scenes.Obj("sharing", t, false), Scenes.Obj("done", t, false), Scenes.Obj("wait", t, false) };
		Host.Step();

		// Not bound: the first press signs in; the second opens the share panel.
		share.SendMessage("SendSinaWeibo", 1);
		Assert.True(TencentWeibo.instance.IsBinded);
		share.SendMessage("SendSinaWeibo", 1);
		Assert.Equal("腾讯微博", share.labels[0].text);
		Assert.Equal("TencentWeibo用户", share.labels[1].text);
		Assert.Equal("tencentweibo", share.weiboicon.spriteName);

		share.SendMessage("Share");
		Assert.Equal("分享成功！！！", share.labels[3].text);
		Assert.True(share.nowshare[1].activeSelf);
		Assert.False(share.nowshare[2].activeSelf);

		// A failing answer is shown, and the panel stays open to retry.
		OpenPlatformBase.NextResult = UniShare.ReturnType.Failure;
		share.SendMessage("Share");
		Assert.Equal("分享失败！！！", share.labels[3].text);
		share.SendMessage("ToHide");
		Assert.False(share.nowshare[1].activeSelf);

		Object.Destroy(share.gameObject); // OnDestroy lets go of the platforms
		Host.Step();
		TencentWeibo.instance.Logout();
	}

	// ---- player info ----

	[Fact]
	public void PlayerInfoTopBarStaminaAndLevelUp()
	{
		LogInDevice1();
		Scenes.Common();
		Localization.language = "中文";
		PlayerPrefs.SetInt("UserLevel", 4); // the level seen last time
		Add<AudioSource>("Audio", null);
		LevelUped up = Add<LevelUped>("LevelUp", null, false);
		up.junxian = new[] { Add<UISprite>("j0", up.transform), Add<UISprite>("j1", up.transform) };
		up.junxianname = Scenes.Many<UILabel>("label", up.transform, 4);
		up.icons = new[] { Add<TweenScale>("i0", up.transform), Add<TweenScale>("i1", up.transform) };
		up.Audio_ = up.gameObject.AddComponent<AudioSource>();
		up.XSZD_ = Scenes.Obj("XSZD", null, false);
		up.objs = new[] { Scenes.Obj("o0", up.transform), Scenes.Obj("o1", up.transform, false) };

		MainMessage top = Scenes.Add<MainMessage>("MainMessage");
		Transform t = top.transform;
		top.money = Add<UILabel>("money", t);
		top.gold = Add<UILabel>("gold", t);
		top.junxian = Add<UISprite>("junxian", t);
		top.junxianname = Add<UILabel>("junxianname", t);
		top.username = Add<UILabel>("username", t);
		top.exp = Add<UISprite>("exp", t);
		top.expnum = Add<UILabel>("expnum", t);
		top.tili = Add<UISprite>("tili", t);
		top.tiligeshu = Add<UILabel>("tiligeshu", t);
		top.level = Add<UILabel>("level", t);
		top.daojishi = Add<UILabel>("daojishi", t);
		top.LevelUp = up.gameObject;
		top.TopMsg = Scenes.Obj("TopMsg", t, false);
		top.TopLabel1 = Add<UILabel>("TopLabel1", top.TopMsg.transform);
		top.TopLabel2 = Add<UILabel>("TopLabel2", top.TopMsg.transform);
		top.TopMax = Scenes.Obj("TopMax", top.TopMsg.transform);
		top.TopNoMax = Scenes.Obj("TopNoMax", top.TopMsg.transform);
		Host.Run(2);

		Assert.Equal(new[] { "8000", "200", "勇士01", "5", "25/30", "10%" }, new[] { top.money.text, top.gold.text, top.username.text, top.level.text, top.tiligeshu.text, top.expnum.text });
		Assert.Equal(JunXian.junxian[5].rankName, top.junxianname.text);
		Assert.True(up.gameObject.activeSelf);
		Assert.Equal("Lv:4", up.junxianname[2].text);
		Assert.Equal("Lv:5", up.junxianname[3].text);
		Assert.Equal(5, PlayerPrefs.GetInt("UserLevel"));
		top.SendMessage("ButtonAction", 11);
		Assert.Equal("120", top.TopLabel1.text);
		Assert.Equal("1125", top.TopLabel2.text);

		// Stamina regenerates one point each powerRecoveryTime seconds.
		Assert.True(Host.RunUntil(() => UserBo.ub.userPower == 26, 400, 1.01f));
		Host.Step();
		Assert.Equal("26/30", top.tiligeshu.text);

		// The role panel and its detail.
		RoleInfoPanel role = Scenes.Add<RoleInfoPanel>("RoleInfo", null, false);
		role.roleInfor = Scenes.Many<UILabel>("label", role.transform, 8);
		role._Enrege = Add<UISlider>("en", role.transform);
		role._Power = Add<UISlider>("pow", role.transform);
		role.chattochat = Add<UILabel>("chat", role.transform);
		role.friendNum = Add<UILabel>("friends", role.transform);
		role.timeLabel = Add<UILabel>("time", role.transform);
		role.MyInfo = Scenes.Obj("MyInfo", role.transform, false);
		ShowRoleInfo info = role.showRoleInfo = Add<ShowRoleInfo>("detail", role.MyInfo.transform);
		info.Roleinfo = Scenes.Many<UILabel>("label", info.transform, 9);
		info.picVip = Add<UISprite>("vip", info.transform);
		info.ExpPross = Add<UISlider>("exp", info.transform);
		role.gameObject.SetActive(true);
		Assert.Equal(new[] { "5", "勇士01", "8000", "200" }, new[] { role.roleInfor[0].text, role.roleInfor[1].text, role.roleInfor[4].text, role.roleInfor[5].text });
		// Stamina under its maximum: the countdown to full (surplusTime from msg 102) runs and fills the stamina labels.
		Host.Run(60);
		Assert.Equal(new[] { "26", "30" }, new[] { role.roleInfor[3].text, role.roleInfor[7].text });
		Assert.Matches(@"^00:\d\d:\d\d$", role.timeLabel.text);
		Assert.Equal("1/20", role.friendNum.text);
		role.SendMessage("showRoleInfo_click");
		Assert.Equal("120/1125(10%)", info.Roleinfo[8].text);
		Assert.Equal("26/30", info.Roleinfo[6].text);

		// Four points short, the player leaves the top bar and comes back ten intervals later: full, not above.
		Object.Destroy(top.gameObject);
		Host.Run(10, UserHpList.powerRecoveryTime);
		MainMessage back = Scenes.Add<MainMessage>("MainMessage");
		back.daojishi = Add<UILabel>("daojishi", back.transform);
		Host.Step();
		Assert.Equal(30, UserBo.ub.userPower);
	}
}
