using UnityEngine;

/// <summary>The base scene "map": the grid, the buildings' prototypes, the build menu and panels, the base tutorial.</summary>
public static partial class Scenes
{
	/// <summary>A button's click as the scene binds it in the inspector (NGUI's onClick): method, with its argument if any, sent to target.</summary>
	public class Click : MonoBehaviour
	{
		public GameObject target;
		public string method;
		public object arg;

		void OnClick()
		{
			if (arg == null) target.SendMessage(method);
			else target.SendMessage(method, arg);
		}
	}

	static partial void RegisterBase()
	{
		Host.RegisterScene("map", Map);
	}

	static GameObject Button(string name, Transform parent, GameObject target, string method, object arg = null, bool active = true)
	{
		Click c = Add<Click>(name, parent, active);
		c.gameObject.AddComponent<BoxCollider>();
		c.target = target;
		c.method = method;
		c.arg = arg;
		return c.gameObject;
	}

	/// <summary>
	/// "map": the camera, the grid (BuildTheMap, its tile template and backgrounds, the holder of the
	/// buildings), and under "UI Root" CreatBuilding with its inactive building prototypes 8001–8004 and
	/// 9001–9011, buttons, build menu (Buildings), detail, upgrade and level-up panels, and XSZD.
	/// </summary>
	public static void Map()
	{
		Common();
		Camera cam = Add<Camera>("Camera");
		cam.tag = "MainCamera";
		cam.orthographic = true;
		cam.orthographicSize = Screen.height / 2f;

		BuildTheMap btm = Add<BuildTheMap>("Map");
		Transform templates = Obj("templates", btm.transform, false).transform;
		GGMes tile = Add<GGMes>("tile", templates);
		tile.pic = tile.gameObject.AddComponent<UITexture>();
		btm.mm = tile.gameObject;
		btm.mapground = new GameObject[5];
		for (int i = 0; i < 5; i++) btm.mapground[i] = Obj("ground" + (i + 1), btm.transform);
		btm.obj = Obj("follow", btm.transform).transform;
		Transform builds = Obj("Builds", btm.transform).transform;

		Transform root = Obj("UI Root").transform;
		CreatBuilding cb = Add<CreatBuilding>("CreatBuilding", root);
		GameObject all = cb.gameObject;
		cb.btm = btm;
		cb.buildP = builds;
		cb.Audioclip_ = new AudioClip();
		cb.texiao = Obj("texiao", root);
		cb.LmCamera = Obj("LmCamera", root, false);
		cb.CreatButton = Button("CreatButton", root, all, "OpenCreatPanel");
		cb.HuoDongButton = Button("HuoDongButton", root, all, "ButtonAction", "huodong");
		cb.backButton = Button("backButton", Obj("back", root).transform, all, "ButtonAction", "backmain");
		cb.backButton.collider.enabled = false;
		Transform bar = Obj("Buttons", root).transform;
		cb.button_up = Button("up", bar, all, "ButtonAction", "up", false);
		cb.button_dec = Button("dec", bar, all, "ButtonAction", "dec", false);
		cb.button_sell = Button("sell", bar, all, "ButtonAction", "sell", false);
		cb.button_speed = Button("speed", bar, all, "ButtonAction", "speed", false);
		cb.button_cancel = Button("cancel", bar, all, "ButtonAction", "cancel", false);
		cb.button_squad = Button("squad", bar, all, "ButtonAction", "squad", false);
		cb.button_cancelUp = Button("cancelUp", bar, all, "ButtonAction", "cancelUp", false);
		cb.button_forge = Button("forge", bar, all, "ButtonAction", "forge", false);
		cb.button_sweep = Button("sweep", bar, all, "ButtonAction", "sweep", false);
		cb.button_pvp = Button("pvp", bar, all, "ButtonAction", "pvp", false);
		cb.s_bt1 = Add<AudioSource>("s_bt1", root);
		cb.s_cancel = Add<AudioSource>("s_cancel", root);
		cb.s_big_cancel = Add<AudioSource>("s_big_cancel", root);
		cb.s_set = Add<AudioSource>("s_set", root);
		cb.chongzhi = Obj("chongzhi", root, false);
		cb.HadUpShow = Obj("HadUpShow", root, false);
		Add<UILabel>("Mes", cb.HadUpShow.transform);
		// The forge, sweep and gun panels belong to the weapons and missions jobs: held here, not opened.
		cb.YinDiScript = Add<YinDi_heCheng>("HeChengPanel", root, false);
		cb.HeChengPanel = cb.YinDiScript.gameObject;
		cb.UpGunScript = Add<UpmyGun>("UpgunPanel", root, false);
		cb.UpgunPanel = cb.UpGunScript.gameObject;
		cb.SaoDangPanel = Obj("SaoDangPanel", root, false);

		XSZD xszd = Add<XSZD>("XSZD", root, false);
		cb.xszd = xszd.gameObject;

		// The build menu: main buildings and decorations, each a grid of items cloned from a template.
		Buildings menu = Add<Buildings>("CreatPanel", root, false);
		cb.CreatPanel = menu.gameObject;
		Transform itemTemplates = Obj("templates", menu.transform, false).transform;
		menu.panel = Add<UIPanel>("panel", menu.transform);
		menu.panel.gameObject.AddComponent<UIScrollView>();
		menu.grid = Add<UIGrid>("grid", menu.panel.transform);
		menu.item = Item(itemTemplates, all, xszd);
		menu.panel2 = Add<UIPanel>("panel2", menu.transform);
		menu.panel2.gameObject.AddComponent<UIScrollView>();
		menu.grid2 = Add<UIGrid>("grid2", menu.panel2.transform);
		menu.item2 = Item(itemTemplates, all, xszd);
		menu.usv = Add<UIDragScrollView>("drag", menu.transform);
		menu.mes = Add<UILabel>("mes", Button("switch", menu.transform, menu.gameObject, "ChangeCreatPanel").transform);
		Button("close", menu.transform, all, "CloseCreatPanel");

		cb.DecPanel = Dec("DecPanel", root, all, false);
		cb.HDecPanel = Dec("HDecPanel", root, all, true);

		buildUp up = Add<buildUp>("UpPanel", root, false);
		cb.UpPanel = up.gameObject;
		up.CB = cb;
		up.chongzhi = cb.chongzhi;
		up.CanUp = Button("CanUp", up.transform, up.gameObject, "Upbuild");
		up.CanNot = Obj("CanNot", up.transform);
		up.pic1 = Add<UITexture>("pic1", up.transform);
		up.pic2 = Add<UITexture>("pic2", up.transform);
		up.icon = Add<UISprite>("icon", up.transform);
		up.ThisName = Add<UILabel>("name", up.transform);
		up._name1 = Add<UILabel>("lv1", up.transform);
		up._name2 = Add<UILabel>("lv2", up.transform);
		up.money = Add<UILabel>("money", up.transform);

		Transform protos = Obj("buildings", all.transform).transform;
		cb.buildings = new GameObject[15];
		for (int i = 0; i < 4; i++) cb.buildings[i] = Building(protos, 8001 + i, ColliderPut.Type_.主建筑, i == 0 ? 3 : 2, cb, btm);
		for (int i = 0; i < 11; i++) cb.buildings[4 + i] = Building(protos, 9001 + i, ColliderPut.Type_.修饰建筑, 1, cb, btm);

		// The tutorial's finger and mask; its steps point at these buttons, at the popup's yes and at
		// the panels of other jobs (placeholders here).
		xszd.all = cb;
		xszd.objs = new[] { Obj("finger", xszd.transform).transform, Obj("talk", xszd.transform).transform };
		xszd.mesShow = Add<UILabel>("mes", xszd.objs[1]);
		xszd.anim = xszd.gameObject.AddComponent<Animation>();
		xszd.backimg = Add<UISprite>("mask", xszd.transform);
		xszd.shenys = new[] { Obj("shadow", xszd.transform) };
		GameObject yes = GameObject.Find("PopupPanel").GetComponent<PopupPanel>().buttons[0];
		Click yesClick = yes.AddComponent<Click>();
		yesClick.target = yes.transform.parent.parent.gameObject;
		yesClick.method = "YesDo";
		Transform others = Obj("other panels", root, false).transform;
		xszd.step1 = new[] { cb.button_sweep, Obj("hand1", others), null, Obj("gunlist", others), Obj("skills", others), Obj("skillitem", others), Obj("stages", others), Obj("enter", others), Obj("play", others) };
		xszd.step2 = new[] { cb.CreatButton, null, cb.button_speed, yes };
		xszd.step3 = new[] { null, Obj("shengji", others), Obj("gunpick", others), Obj("gunup", others) };
		xszd.step4 = new[] { null, cb.button_forge, Obj("forgetab", others), Obj("forgepick", others), Obj("reform", others) };
		xszd.step5 = new[] { Obj("cash", others), Obj("exchange", others), Obj("exchangego", others) };
	}

	// A build-menu item (buildItem), kept active under the inactive templates holder so its clones are active.
	static GameObject Item(Transform templates, GameObject all, XSZD xszd)
	{
		buildItem item = Add<buildItem>("item", templates);
		item.gameObject.AddComponent<BoxCollider>();
		item.All = all;
		item.xszd = xszd;
		item.pic = Add<UITexture>("pic", item.transform);
		item.money = Add<UILabel>("money", item.transform);
		item.nameT = Add<UILabel>("name", item.transform);
		item.s_Click = Add<AudioSource>("s_Click", item.transform);
		item.s_Error = Add<AudioSource>("s_Error", item.transform);
		return item.gameObject;
	}

	// A detail panel (BuildDec): with a countdown (under way) or without (built).
	static GameObject Dec(string name, Transform root, GameObject all, bool built)
	{
		BuildDec dec = Add<BuildDec>(name, root, false);
		dec.hadDown = built;
		dec.pic = Add<UITexture>("pic", dec.transform);
		dec._name = Add<UILabel>("name", dec.transform);
		dec._time = Add<UILabel>("time", dec.transform);
		dec.dec = Add<UILabel>("dec", dec.transform);
		Button("close", dec.transform, all, "ButtonAction", "closeDec");
		return dec.gameObject;
	}

	// A building's prototype (inactive, named by its buildId): size x size cells, its images, timer, confirm buttons.
	static GameObject Building(Transform parent, int buildId, ColliderPut.Type_ type, int size, CreatBuilding cb, BuildTheMap btm)
	{
		ColliderPut b = Add<ColliderPut>(buildId.ToString(), parent, false);
		GameObject g = b.gameObject;
		g.AddComponent<BoxCollider>();
		g.AddComponent<UIDragObject>();
		b.buildType = type;
		b.占格数 = new Vector2(size, size);
		b.CB = cb;
		b.btm = btm;
		b.image = Add<TweenColor>("image", b.transform);
		b.image.gameObject.AddComponent<UITexture>();
		b.BuildingImage = new GameObject[type == ColliderPut.Type_.主建筑 ? 5 : 0];
		for (int i = 0; i < b.BuildingImage.Length; i++) b.BuildingImage[i] = Obj("lv" + (i + 1), b.transform);
		b.LvShow = Obj("LvShow", b.transform);
		b.MM_Logo = Add<UITexture>("mm", b.transform, false);
		b.directionObj = Obj("direction", b.transform, false);
		b.suerObj = Obj("suer", b.transform, false);
		Button("yes", b.suerObj.transform, g, "SuerBuild", 1);
		Button("no", b.suerObj.transform, g, "SuerBuild", 0);
		b.timeObj = Obj("time", b.transform, false);
		b.TimeTxt = Add<UILabel>("text", b.timeObj.transform);
		b.timeScal = Add<UISprite>("bar", b.timeObj.transform);
		b.pics = new UITexture[] { Add<UITexture>("cells", b.transform) };
		b.pics[0].gameObject.AddComponent<TweenAlpha>();
		b.s_bt1 = Add<AudioSource>("s_bt1", b.transform);
		b.s_cancel = Add<AudioSource>("s_cancel", b.transform);
		b.s_set = Add<AudioSource>("s_set", b.transform);
		b.s_big_cancel = Add<AudioSource>("s_big_cancel", b.transform);
		b.buildingIcons = new[] { new Texture2D(), new Texture2D(), new Texture2D(), new Texture2D() };
		return g;
	}
}
