using UnityEngine;

/// <summary>
/// Unity's part: the objects of the scenes that the game loads, as the scenes would hold them, with
/// their inspector fields set. Start() builds the first scene and registers the builders of the
/// scenes that the code loads by name.
/// </summary>
public static partial class Scenes
{
	// Each area registers the builders of the scenes that its jobs load, in example/Scenes.<Area>.cs.
	static partial void RegisterMissions();
	static partial void RegisterBase();

	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>n objects named name0, name1, … under parent.</summary>
	public static GameObject[] Objs(string name, Transform parent, int n, bool active = true)
	{
		GameObject[] a = new GameObject[n];
		for (int i = 0; i < n; i++) a[i] = Obj(name + i, parent, active);
		return a;
	}

	/// <summary>n components T on objects named name0, name1, … under parent.</summary>
	public static T[] Many<T>(string name, Transform parent, int n, bool active = true) where T : Component
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = Add<T>(name + i, parent, active);
		return a;
	}

	/// <summary>A template outside the scene (a prefab), for Instantiate.</summary>
	public static GameObject Prefab(GameObject g)
	{
		Host.RegisterResource("prefabs/" + g.name, g);
		return g;
	}

	/// <summary>The first scene: Talking pointed at the server through its IP setting, "Audio", start_logic, the update check pointed at updateUrl.</summary>
	public static void Start(string serverIp, string updateUrl = "")
	{
		Host.RegisterScene("Main", MainLevel);
		RegisterMissions();
		RegisterBase();
		Common();
		Talking talking = Add<Talking>("Talking");
		talking.内网 = true;
		talking.中文 = true;
		talking.IP = serverIp;
		talking.商城 = true;
		talking.修饰建筑 = true;
		// The phone build, with its mobile payment on (the payment wrappers are Android's).
		talking.移动支付 = true;
		Host.Platform = RuntimePlatform.Android;
		// Kept across scenes, as the start picture keeps its sound objects (StartPic); the base needs it.
		Object.DontDestroyOnLoad(Add<AudioSource>("Audio").gameObject);

		GameObject root = Obj("UI Root");
		UpdateVersionPanel uvp = Add<UpdateVersionPanel>("UpdateVersionPanel", root.transform);
		uvp.setup = new TextAsset(string.Empty);
		uvp.url = updateUrl;
		// The update prompt, hidden until the update check shows it, and the start's own view.
		uvp.OBJ = new[] { Obj("update", root.transform, false), Obj("main", root.transform) };
		uvp._text = Add<UILabel>("text", uvp.OBJ[0].transform);
		uvp.panelobj = Obj("panel", root.transform);
		start_logic logic = Add<start_logic>("start_logic", root.transform);
		logic.updateversion = uvp;
		logic.audioclip = new[] { new AudioClip() };
		logic.buttons = new[] { Obj("continue", root.transform), Obj("restart", root.transform) };
		logic.backwoman = Obj("backwoman", root.transform);
		logic.JiXu = Add<UILabel>("JiXu", root.transform);
		logic.US = Add<UISlider>("jindu", root.transform);
	}

	/// <summary>The objects every scene holds: the request indicator and the popup.</summary>
	public static void Common()
	{
		GameObject quan = Obj("quan", null, false);
		GameObject wait = Obj("ShuJuQingQiu", null, false);
		wait.AddComponent<UILabel>();
		wait.AddComponent<BoxCollider>();
		wait.AddComponent<ShuJuQingQiu>().quan = quan;
		wait.SetActive(true);

		PopupPanel popup = Add<PopupPanel>("PopupPanel", null, false);
		Transform show = Obj("show", popup.transform, false).transform;
		popup.show = show;
		popup.buttons = new[] { Obj("yes", show), Obj("no", show), Obj("sure", show) };
		popup.label = Add<UILabel>("label", show);
		popup.blackshow = Obj("black", popup.transform);
		popup.blackback = Add<UISprite>("blackback", popup.transform);
		popup.closeCa = Add<Camera>("camera", popup.transform);
		popup.gameObject.SetActive(true);
	}

	/// <summary>"Main": start_main with its Login panel (log-in and role panels) and its Menu panel.</summary>
	public static void MainLevel()
	{
		Common();
		start_main main = Add<start_main>("start_main");
		Transform login = Obj("Login", main.transform).transform;
		main.Login = login.gameObject;
		main.Menu = Obj("Menu", main.transform);
		MainMenu menu = Recharge(main.Menu.AddComponent<MainMenu>());
		PanelControl panels = Add<PanelControl>("Panels", login);
		// Switching account (ReAccount) hides the menu, shows the Login and opens its log-in panel.
		menu.main = main.Menu;
		menu.Zhuce = login.gameObject;
		menu.Anchor = panels.gameObject;

		DengLuDaQu denglu = Add<DengLuDaQu>("Panel_DengLu", panels.transform, false);
		denglu.userName = Add<UILabel>("userName", denglu.transform);
		denglu.Password = Add<UIInput>("Password", denglu.transform);
		denglu.username_ = Add<BoxCollider>("username", denglu.transform).gameObject;
		denglu.mima_ = Add<BoxCollider>("mima", denglu.transform).gameObject;
		denglu.Obj_ = Obj("Obj", denglu.transform);
		denglu.label_ = Add<BoxCollider>("label", denglu.transform).gameObject;
		denglu.tex = Add<UILabel>("tex", denglu.transform);
		denglu.Closed = Obj("Closed", denglu.transform);
		denglu.icons = new[] { Add<UISprite>("sina", denglu.transform), Add<UISprite>("tencent", denglu.transform) };

		CreateRole role = Add<CreateRole>("Panel_chuangjianjuese", panels.transform, false);
		role.nameT = Add<UIInput>("name", role.transform);

		panels.panels = new[] { denglu.gameObject, role.gameObject, Obj("Panel_fenqu", panels.transform, false), Obj("Panel_ZhuCe", panels.transform, false) };
		denglu.gameObject.SetActive(true);
	}

	/// <summary>The main menu's recharge panel "充值" at the path the payment bridge calls back, with the gold list, the exchange and the stamina panel.</summary>
	public static MainMenu Recharge(MainMenu menu)
	{
		Transform anchor = Obj("Anchor_center", Obj("AllPanels", Obj("Camera", Obj("2DUI").transform).transform).transform).transform;
		ChongZhi pay = Add<ChongZhi>("充值", anchor, false);
		Transform t = pay.transform;
		pay.Main_ = menu;
		pay.Loading = Obj("Loading", t, false);
		pay.Zhifu = Obj("Zhifu", t);
		pay.zhifuLoad = Obj("zhifuLoad", t, false);
		pay.wangluo = Obj("wangluo", t, false);
		menu._chongzhi = pay.gameObject;
		menu._chongzhiR = Obj("R", t);
		menu._chongzhijin2 = Add<UIPanel>("jin", t, false);
		menu._chongzhijin = menu._chongzhijin2.gameObject;
		GoldShow gold = menu._chongzhijin.AddComponent<GoldShow>();
		gold.ALL = pay.gameObject;
		gold.CashPanel = Add<UIPanel>("panel", gold.transform);
		gold.Cash = Obj("Cash", gold.CashPanel.transform).transform;
		GoldContents row = Add<GoldContents>("gold", Obj("prefabs", null, false).transform);
		row.goldNum = Many<UILabel>("label", row.transform, 3);
		row.ZHifu = new[] { Obj("60", row.transform), Obj("120", row.transform), Obj("300", row.transform) };
		gold.CashObj_ = row.gameObject;
		menu._chongzhiItem2 = Add<UIPanel>("item", t, false);
		menu._chongzhiItem = menu._chongzhiItem2.gameObject;
		CashShow cash = menu._chongzhiItem.AddComponent<CashShow>();
		cash.Cgold = Add<UILabel>("Cgold", cash.transform);
		cash.Ccash = Add<UILabel>("Ccash", cash.transform);
		cash.nowCount = Add<UILabel>("nowCount", cash.transform);
		cash.inputNum = Add<UIInput>("input", cash.transform);
		menu._tili = Obj("tili", anchor, false);
		menu._zhujiemian = Obj("zhujiemian", menu.transform);
		return menu;
	}
}
