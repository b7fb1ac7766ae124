using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The start with its update check, a new player, account login, the network protocol and the main menu, against the server's stand-in.</summary>
public class StartTests : ServerTest
{
	/// <summary>
	/// The first scene, its update check pointed at the server's stand-in. UpDate checks once a process
	/// (its static hadcheck), so each test's start is made a first one.
	/// </summary>
	UpdateVersionPanel FirstScene(string device)
	{
		typeof(UpDate).GetField("hadcheck", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, 0);
		Host.DeviceId = device;
		Scenes.Start("127.0.0.1", server.UpdateUrl);
		return Find("UI Root/UpdateVersionPanel").GetComponent<UpdateVersionPanel>();
	}

	/// <summary>Runs the first scene until the main menu or the role panel asks for the player.</summary>
	void StartGame(string device)
	{
		FirstScene(device);
		bool ok = Host.RunUntil(() => Find("start_main/Menu") != null || Find("start_main/Login/Panels/Panel_chuangjianjuese") != null, 3000);
		if (!ok) lock (Host.Log) throw new Exception(string.Join("\n", Host.Log));
	}

	[Fact]
	public void KnownDeviceReachesMenuAndEscapeQuits()
	{
		StartGame("device-1");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.NotNull(Find("start_main/Menu"));
		Assert.Null(Find("start_main/Login"));
		Assert.Equal(10001, UserBo.ub.userId);
		Assert.Equal("勇士01", UserBo.ub.userName);
		Assert.Equal(1, JuQingList.List[0].isSuccess);
		Assert.Equal(4, start_logic.jindu);
		Assert.Equal(1, PlayerPrefs.GetInt("init"));
		Assert.True(Logged("打开网址 :  " + server.UpdateUrl + "appVersion?app_version=1&"));

		Host.PressKey(KeyCode.Escape);
		Host.Run(2);
		Assert.Equal("是否要退出游戏？", Find("PopupPanel/show/label").GetComponent<UILabel>().text);
		Find("PopupPanel").SendMessage("YesDo");
		Assert.True(Host.QuitRequested);
		Assert.Null(MySocket._myClient);
	}

	[Fact]
	public void EnglishBuildFillsTheStagesTalkInEnglish()
	{
		// The English build (中文 and 内网 off): the language, and the table that the stages' talk (MessionControl.ShowTalk) reads.
		Talking.Talk.Clear();
		Scenes.Add<Talking>("Talking");
		Host.Step();
		Assert.Equal("English", Localization.language);
		Assert.Equal("I have entered the target city.", Talking.Talk["S1_1H"]);
		Assert.DoesNotContain(Talking.Talk.Values, line => System.Text.RegularExpressions.Regex.IsMatch(line, @"\p{IsCJKUnifiedIdeographs}"));
		Talking.Talk.Clear();
	}

	[Fact]
	public void NewerPackageShowsTheUpdatePromptOverTheStart()
	{
		// An app older than the package in the server's data: the prompt with the server's text, and no "Main" over it.
		FirstScene("device-1").app_version = 0;
		Assert.True(Host.RunUntil(() => Find("UI Root/update") != null, 3000));
		Assert.Equal("发现新版本，请下载更新。\n当前版本:0\n更新版本:1", Find("UI Root/update/text").GetComponent<UILabel>().text);
		Assert.False(Host.RunUntil(() => Find("start_main") != null, 200));

		Find("UI Root/UpdateVersionPanel").SendMessage("GoToDownLoad");
		Assert.True(Logged("OpenURL: " + server.UpdateUrl + "game.apk"));

		// Cancelled, the start goes on to the menu.
		Find("UI Root/UpdateVersionPanel").SendMessage("CancelUpdate");
		Assert.True(Host.RunUntil(() => Find("start_main/Menu") != null, 3000));
	}

	[Fact]
	public void NewDeviceCreatesRoleThenMenu()
	{
		StartGame("device-new");
		GameObject role = Find("start_main/Login/Panels/Panel_chuangjianjuese");
		UIInput name = role.transform.Find("name").GetComponent<UIInput>();
		Assert.NotEqual(string.Empty, name.value);

		// A banned word is refused before anything is sent.
		name.value = "管理员";
		role.SendMessage("Creat_click");
		Host.Run(2);
		Assert.Equal("包含敏感词，请重新输入", Find("PopupPanel/show/label").GetComponent<UILabel>().text);
		Assert.Equal(string.Empty, name.value);

		// A name another player holds is refused by the server.
		name.value = "勇士01";
		role.SendMessage("Creat_click");
		Assert.True(Host.RunUntil(() => Find("PopupPanel/show/label").GetComponent<UILabel>().text == "注册失败,用户名已存在", 500));

		name.value = "新兵";
		role.SendMessage("Creat_click");
		Assert.True(Host.RunUntil(() => Find("start_main/Menu") != null, 500));
		Assert.Equal("新兵", UserBo.ub.userName);
		Assert.Equal(1, UserBo.ub.userLv);
	}

	[Fact]
	public void MenuRechargesOnThePhoneBuildAndSwitchesAccount()
	{
		StartGame("device-1");
		GameObject menu = Find("start_main/Menu");

		// The phone build with mobile payment on: a gold package is ordered from the billing service, which leaves it unpaid.
		menu.SendMessage("Jinruchongzhi");
		Assert.True(Host.RunUntil(() => Find("2DUI/Camera/AllPanels/Anchor_center/充值") != null, 200));
		menu.SendMessage("GoldObj");
		Find("2DUI/Camera/AllPanels/Anchor_center/充值/jin/panel/Cash").transform.GetChild(0).SendMessage("Chongzhi_Click");
		Assert.Contains(AndroidJavaObject.Calls, c => c.Contains("payWrapperMM.Unity_Order(1, 10001, "));
		Assert.True(Host.RunUntil(() => Find("2DUI/Camera/AllPanels/Anchor_center/充值/zhifuLoad") != null, 200));
		Assert.False(ChongZhi.zhifuflag);
		Assert.Equal(200, UserBo.ub.userVRmb);
		menu.SendMessage("Tuichuchongzhi");
		Assert.Null(Find("2DUI/Camera/AllPanels/Anchor_center/充值"));

		// Switching account shows the log-in panel, which logs the device in again.
		menu.SendMessage("ReAccount");
		Assert.Null(Find("start_main/Menu"));
		Assert.NotNull(Find("start_main/Login/Panels/Panel_DengLu"));
		Assert.True(Host.RunUntil(() => Find("start_main/Menu") != null, 500));
	}

	/// <summary>The Main scene alone, on a connection of its own, with the log-in panel showing.</summary>
	static GameObject LoginPanel()
	{
		Host.DeviceId = "device-new";
		MySocket.Initi();
		Scenes.MainLevel();
		Host.Run(25, 0.001f);
		return Find("start_main/Login/Panels/Panel_DengLu");
	}

	static void LogIn(GameObject panel, string name, string password)
	{
		panel.transform.Find("userName").GetComponent<UILabel>().text = name;
		panel.transform.Find("Password").GetComponent<UIInput>().value = password;
		panel.SendMessage("DengLu");
	}

	[Fact]
	public void AccountLogin()
	{
		GameObject panel = LoginPanel();
		UILabel popup = Find("PopupPanel").GetComponent<PopupPanel>().label;

		LogIn(panel, "ab", "123456");
		Host.Step();
		Assert.Equal("账号必须在6位到16位之间", popup.text);
		Assert.False(Logged("DealMSG7"));

		// Game time crawls (1 ms a frame) so that the device log-in, due after 0.5 s, stays away.
		LogIn(panel, "player01", "wrong1");
		Assert.True(Host.RunUntil(() => popup.text == "账号或者密码错误", 200, 0.001f));
		Find("PopupPanel").SendMessage("CancelDo");
		Assert.Equal(string.Empty, panel.transform.Find("Password").GetComponent<UIInput>().value);
		Assert.False(PlayerPrefs.HasKey("pwd"));

		LogIn(panel, "player01", "123456");
		Assert.True(Host.RunUntil(() => Find("start_main/Login/Panels/Panel_fenqu") != null, 200, 0.001f));
		Assert.Equal("player01", PlayerPrefs.GetString("username"));
		Assert.False(PlayerPrefs.HasKey("pwd")); // the password is not kept on the device
		Assert.Equal(100001, DengLuDaQu.accountId);
		Assert.NotEmpty(GameServerBo.gslist);
		Assert.False(Logged("DealMSG100"));

		// The log-in panel's exit button asks, and yes quits.
		Find("start_main/Login/Panels").SendMessage(PanelControl.FunName, "Panel_DengLu");
		panel.SendMessage("TuiChu");
		Host.Step();
		Assert.True(Find("PopupPanel/show/yes").activeSelf);
		Find("PopupPanel").SendMessage("YesDo");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void RequestsAndTheSplitConfigurationCrossTheWire()
	{
		// A request sent right after Initi, with no frame between, reaches the server.
		MySocket.Initi();
		SocketSend.SendMSG_100("device-1");
		Assert.True(Host.RunUntil(() => SocketReceive.result, 200));
		Assert.True(SocketReceive.issucceed);

		// The configuration is several packets long: CodeChannel splits it and the Decoder joins it.
		string config = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "config.json"));
		Assert.True(Encoding.UTF8.GetByteCount(config) > 3 * EncoderandDecoder.MaxPacketLength);
		UpdateVersionPanel.strs = string.Empty;
		SocketSend.SendMSG_6_version();
		Assert.True(Host.RunUntil(() => UpdateVersionPanel.strs != string.Empty, 200));
		Assert.Equal(config, UpdateVersionPanel.strs);
	}

	[Fact]
	public void AReplyJustBeforeTheServerClosesIsDelivered()
	{
		// A server that answers and closes at once: the reply and the close both wait for the client's first read.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		ManualResetEventSlim sent = new ManualResetEventSlim();
		Client<UserToken> client = new Client<UserToken>("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 8192, EncoderandDecoder.MaxPacketLength);
		client.CompletedAction = ut => sent.Wait(3000);
		string reply = null;
		client.ReceivedDataAction = ut => { while (ut.ed.获取(out short code, out string json)) reply = json; };
		client.Connect();
		using (Socket s = listener.AcceptSocket())
		{
			byte[] body = Encoding.UTF8.GetBytes("{\"result\":1}");
			List<byte> frame = new List<byte>(BitConverter.GetBytes((short)7));
			frame.AddRange(BitConverter.GetBytes((short)0));
			frame.AddRange(BitConverter.GetBytes(body.Length));
			frame.AddRange(body);
			Encoder encoder = new Encoder(EncoderandDecoder.MaxPacketLength);
			encoder.压入(frame.ToArray());
			byte[] buffer = new byte[4 * 8192];
			s.Send(buffer, encoder.Padding(buffer), SocketFlags.None);
			s.Shutdown(SocketShutdown.Send);
		}
		listener.Stop();
		Thread.Sleep(50);
		sent.Set();
		Assert.True(SpinWait.SpinUntil(() => reply != null, 3000));
		Assert.Equal("{\"result\":1}", reply);
	}
}
