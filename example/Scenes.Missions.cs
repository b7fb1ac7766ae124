/*
 * Builds the mission scenes and registers them by name: the "Loading" screen, one builder per
 * JianMie stage, and the base's stage-choice panels. A stage builder first registers the gun and
 * zombie templates as resources under "armguns/" and "zembines/". It then builds the player, the
 * mission HUD and the mission object with its spawn points and paths. Spawn points later load
 * "zembines/" + modeId and pass each zombie to the mission through tager, so the templates must be
 * registered before any point spawns. Some builders read objects made by earlier ones, so their
 * call order matters.
 */
using UnityEngine;

/// <summary>
/// The scenes of the missions: "Loading" (the loading screen that carries a load to its scene), the
/// story stages whose scene holds a MessionJianMie mission ("10801001" also holds the tutorial,
/// Training), and the stage choice of the base (LevelSelect and ReadyInGame) for a builder of "map".
/// </summary>
public static partial class Scenes
{
	// Stages of gameInfoList whose tag is JianMie (scene name = gameId).
	static readonly string[] JianMieStages = { "10801001", "10801002", "10801003", "10801004", "10802001", "10802002", "10802003", "10802004" };

	static partial void RegisterMissions()
	{
		RegisterMissionScenes();
	}

	public static void RegisterMissionScenes()
	{
		Host.RegisterScene("Loading", LoadingLevel);
		// Since C# 5 each foreach pass has its own id, so each lambda keeps its own stage name,
		// and only "10801001" builds the tutorial.
		foreach (string id in JianMieStages) Host.RegisterScene(id, () => JianMieLevel(id == "10801001"));
	}

	/// <summary>"Loading": the screen (kept over the next load) with its tip, backgrounds and closing animation.</summary>
	public static void LoadingLevel()
	{
		// Common comes first so the new scene has the request indicator and the popup before the
		// loading screen's own objects.
		Common();
		Loading l = Add<Loading>("Loading");
		Transform t = l.transform;
		l.bg1 = Obj("bg1", t);
		l.bg2 = Obj("bg2", t, false);
		l._Switch = Add<Animation>("Switch", t).transform;
		l._ShutNude = Obj("ShutNude", t).transform;
		// Many creates "Dust0" and "Dust1", so _Dust always has two entries.
		l._Dust = Many<ParticleSystem>("Dust", t, 2);
		l.BG_Cam = new[] { Add<Camera>("BG_Cam", t).transform };
		// load keeps this order: "load0" starts inactive and "load1" active.
		l.load = new[] { Obj("load0", t, false), Obj("load1", t) };
		l.messhow = Add<UILabel>("messhow", t);
		l.texture_ = Add<UITexture>("texture", t);
	}

	/// <summary>
	/// A JianMie stage: the player, the mission HUD (UIControl) with its result panel, and the
	/// mission with three stops (yidongcunt 1, the three stand points of the stage's waves), two
	/// spawn points a stop ahead of it and a path to each next stop; the tutorial too on stage 1.
	/// </summary>
	public static void JianMieLevel(bool tutorial)
	{
		Common();
		MissionPrefabs();
		PlayerControl player = PlayerObj();
		MessionControl mc = MissionUI();
		MessionJianMie m = Add<MessionJianMie>("Mession");
		m.yidongcunt = 1;
		m.EnemyNum = 2;
		m.mypoint = Obj("mypoint", m.transform).transform;
		Transform[][] points = new Transform[3][];
		// Builds three stops of two points each, at x = i*6-3 and z = stop*20+15. Stop 0 gives
		// (-3,0,15) and (3,0,15), stop 1 gives z 35, and stop 2 gives z 55.
		for (int stop = 0; stop < 3; stop++)
		{
			points[stop] = new Transform[2];
			for (int i = 0; i < 2; i++)
			{
				// Names follow "point{stop}_{i}", for example "point2_1".
				CreatPoint p = Add<CreatPoint>("point" + stop + "_" + i, m.transform);
				p.transform.position = new Vector3(i * 6 - 3, 0, stop * 20 + 15);
				// Each point hands what it spawns to the mission object, because CreatPoint sends
				// "GetObj" to tager.
				p.tager = m.gameObject;
				points[stop][i] = p.transform;
			}
		}
		m.points = points[0];
		m.points2 = points[1];
		m.points3 = points[2];
		// path1 is placed at z 0, 10 and 20, and path2 at z 20, 30 and 40 (see Path).
		m.point1 = Path(m.transform, "path1", 0);
		m.point2 = Path(m.transform, "path2", 20);
		// The tutorial must follow PlayerObj and MissionUI. It reads the player's camera, the
		// HUD's talk label and the HUD child named "Camera".
		if (tutorial) TrainingObj(mc, player);
	}

	/// <summary>
	/// Returns three children named name_0 to name_2, spaced 10 apart along z from z.
	/// </summary>
	static Transform[] Path(Transform parent, string name, float z)
	{
		Transform[] path = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			path[i] = Obj(name + "_" + i, parent).transform;
			path[i].position = new Vector3(0, 0, z + i * 10);
		}
		return path;
	}

	/// <summary>The gun models ("armguns/") and zombies ("zembines/") of the configuration.</summary>
	static void MissionPrefabs()
	{
		// Both gun tables feed GunPrefab, so any modeId listed in either table has a template
		// under "armguns/".
		foreach (GunModleList g in GunModleList.GList.Values) GunPrefab(g.modeId);
		foreach (ConfigOfGunBase g in ConfigOfGunBase.GunBase.Values) GunPrefab(g.modeId);
		// The damage text and the blood effect are built once, before the zombies, because every
		// zombie's hit zones and EnemyControl refer to them.
		HertShow hert = Add<HertShow>("hertshow");
		hert.hertobj = Add<TextMesh>("text", hert.transform);
		Prefab(hert.gameObject);
		// Obj makes "boomblood" at the scene root, and Prefab registers it as "prefabs/boomblood".
		GameObject blood = Prefab(Obj("boomblood"));
		foreach (ZombiesMES z in ZombiesMES.Zoms.Values) ZombiePrefab(z.modeId, hert.gameObject, blood);
	}

	static void GunPrefab(int modeId)
	{
		WeaponVoice w = Add<WeaponVoice>("gun" + modeId);
		w.gameObject.AddComponent<AudioSource>();
		w.gameObject.AddComponent<Animation>();
		// Three clips are set so that audios has exactly three entries.
		w.audios = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		w.firehuo = Add<ParticleSystem>("firehuo", w.transform).transform;
		Host.RegisterResource("armguns/" + modeId, w.gameObject);
	}

	/// <summary>A zombie: EnemyControl on a NavMeshAgent, its body, shadow, and hit zones (ColliderHert, tag "Enemy").</summary>
	static void ZombiePrefab(int modeId, GameObject hertshow, GameObject blood)
	{
		GameObject z = Obj("zombie" + modeId);
		EnemyControl e = z.AddComponent<EnemyControl>();
		z.AddComponent<NavMeshAgent>();
		z.AddComponent<AudioSource>();
		e.EnemyType = 1;
		// The body starts inactive, and the shadow's Hip points at this same body.
		e.EnemyBody = Add<Animation>("body", z.transform, false).transform;
		e.audios = new[] { new AudioClip() };
		e.attack_audios = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		e.boomblood = blood;
		Obj("plane", z.transform);
		ShadowBlood shadow = z.AddComponent<ShadowBlood>();
		shadow.Hip = e.EnemyBody;
		shadow.Shadow = Add<Projector>("shadow", z.transform);
		// The projector uses the material of a MeshRenderer added to the body.
		shadow.Shadow.material = e.EnemyBody.gameObject.AddComponent<MeshRenderer>().material;
		string[] zones = { "Collider_head", "Collider_body", "Collider_foot", "Collider_hand", "Collider_chest" };
		// kinds runs in parallel with zones. Bodypoint has no chest, so "Collider_chest" counts as
		// body.
		Bodypoint[] kinds = { Bodypoint.head, Bodypoint.body, Bodypoint.foot, Bodypoint.hand, Bodypoint.body };
		e.allcolliders = new Collider[zones.Length];
		// Every zone gets a ColliderHert tagged "Enemy" that points at the zombie root, plus a
		// BoxCollider stored in allcolliders at the same index.
		for (int i = 0; i < zones.Length; i++)
		{
			ColliderHert c = Add<ColliderHert>(zones[i], z.transform);
			c.gameObject.tag = "Enemy";
			c.tagert = z;
			c.funcName = "GetHert";
			c.body_point = kinds[i];
			c.hertshow = hertshow;
			// Empty arrays are set instead of leaving these fields unset.
			c.part = new ParticleSystem[0];
			c.closeshow = new GameObject[0];
			e.allcolliders[i] = c.gameObject.AddComponent<BoxCollider>();
		}
		Host.RegisterResource("zembines/" + modeId, z);
	}

	/// <summary>The player (tag "Player"): PlayerControl with its camera under "OBJ", gun point, HUD and the buy-life panel.</summary>
	static PlayerControl PlayerObj()
	{
		GameObject root = Obj("Player");
		root.tag = "Player";
		Transform obj = Obj("OBJ", root.transform).transform;
		Camera cam = Add<Camera>("camera", obj);
		// Unity's Camera.main finds the camera tagged "MainCamera", so this becomes the player's
		// view.
		cam.tag = "MainCamera";
		cam.gameObject.AddComponent<Animation>();
		PlayerControl p = root.AddComponent<PlayerControl>();
		p.Mycamera = cam;
		p.animations = Add<Animation>("gun", obj).transform;
		p.weapon_point = Obj("weapon", obj).transform;
		p._audio = root.AddComponent<AudioSource>();
		p.audios = new AudioClip[9];
		// Fills all nine slots, so every index from 0 to 8 holds a clip.
		for (int i = 0; i < 9; i++) p.audios[i] = new AudioClip();
		p.blood_show = Add<ParticleSystem>("blood_show", root.transform).transform;
		p.juice_show = Add<ParticleSystem>("juice_show", root.transform).transform;
		p.bloodpart = Add<ParticleSystem>("bloodpart", root.transform);
		p.textures = new[] { new Texture2D() };
		Transform hud = Obj("HUD", root.transform).transform;
		p.xuetiao = Add<UISprite>("xuetiao", hud);
		p.xuetiaol = Add<UILabel>("xuetiaol", hud);
		p.ZhunXin_All = Obj("ZhunXin_All", hud).transform;
		p.zhunxin = Add<TweenScale>("zhunxin", p.ZhunXin_All);
		p.zhunxin.gameObject.AddComponent<UISprite>();
		p.zhunxinJJ = Obj("zhunxinJJ", hud);
		p.huanqiangobj = Objs("huanqiang", hud, 2);
		p.HpBar = Add<Animation>("HpBar", hud);
		p.hongping = Add<UITexture>("hongping", hud);
		p.hertT = Add<UITexture>("hertT", hud);
		p.gunTexture = Add<UITexture>("gunTexture", hud);
		p.gunmess = Add<UILabel>("gunmess", hud);
		p.fireobj = Objs("fireobj", hud, 2);
		p.miaozhun = Objs("miaozhun", hud, 2);
		// kongzhi is left empty.
		p.kongzhi = new Collider[0];
		p.BulletShow = Add<UILabel>("BulletShow", hud);
		p.bls = Bullets("bls", hud);
		p.superBullet = Bullets("superBullet", hud);
		// The super-bullet display starts hidden, while the normal one stays active.
		p.superBullet.gameObject.SetActive(false);
		// The buy-life panel starts inactive and links back to the player through life.player.
		LifeMes life = Add<LifeMes>("BuyLife", hud, false);
		life.player = p;
		life.chongzhi = Obj("chongzhi", hud, false);
		p.BuyLife = life.gameObject;
		return p;
	}

	static BulletShow Bullets(string name, Transform parent)
	{
		BulletShow b = Add<BulletShow>(name, parent);
		// sps is empty, and gr is an Animation child named "gr".
		b.sps = new UISprite[0];
		b.gr = Add<Animation>("gr", b.transform).transform;
		return b;
	}

	/// <summary>The mission HUD: MessionControl (tag "UIControl") with its camera, labels and the result panel (ResultShow, ItemDrop).</summary>
	static MessionControl MissionUI()
	{
		GameObject ui = Obj("UIControl");
		ui.tag = "UIControl";
		// This child must stay named "Camera", because TrainingObj finds it through
		// mc.transform.Find("Camera").
		Add<Camera>("Camera", ui.transform);
		MessionControl mc = ui.AddComponent<MessionControl>();
		mc.mubiao = Add<UILabel>("mubiao", ui.transform);
		mc.talk = Add<UILabel>("talk", ui.transform, false);
		mc.close_ = Obj("close", ui.transform, false);
		mc.MessionShow = Obj("MessionShow", ui.transform);

		// The result panel starts inactive, and the HUD reaches it through mc.ResultObj.
		GameObject panel = Obj("Result", ui.transform, false);
		Transform t = panel.transform;
		ResultShow rs = panel.AddComponent<ResultShow>();
		rs.buttons = Add<BoxCollider>("buttons", t).gameObject;
		rs.particl = Obj("particl", t, false);
		// Creates "over_show1_0" to "over_show1_3".
		rs.over_show1 = Many<UILabel>("over_show1_", t, 4);
		rs.over1 = Many<UISprite>("over1_", t, 2);
		// Only the first over1 sprite gets a TweenScale.
		rs.over1[0].gameObject.AddComponent<TweenScale>();
		rs.mainText = Many<UILabel>("mainText", t, 2);
		rs.zhunxin = Obj("zhunxin", t);
		rs.JiangLi = Obj("JiangLi", t);
		// objs keeps the win panel at index 0 and the lose panel at index 1.
		rs.objs = new[] { Obj("win", t, false), Obj("lose", t, false) };
		ItemDrop drop = Add<ItemDrop>("Drop", t);
		drop.ThisPanel = drop.gameObject.AddComponent<UIPanel>();
		drop.MyGrid = Obj("Grid", drop.transform);
		// The list row is built at the scene root and registered as "prefabs/ListItem" for the
		// drop grid.
		DropList item = Add<DropList>("ListItem");
		item.Icon = Add<UITexture>("Icon", item.transform);
		item.Name = Add<UILabel>("Name", item.transform);
		item.Count = Add<UILabel>("Count", item.transform);
		drop.ListItem = Prefab(item.gameObject);
		mc.ResultObj = panel;
		return mc;
	}

	/// <summary>The tutorial of stage 1 on the HUD: its hint objects, the locks and the skill bars it hides.</summary>
	static void TrainingObj(MessionControl mc, PlayerControl player)
	{
		Training t = Add<Training>("Training", mc.transform);
		t.MessionObj = mc.gameObject;
		t.PlayerObj = player.gameObject;
		t.TalkObj = mc.talk.gameObject;
		t.SkillsObj = Obj("Skills", t.transform);
		t.SkillsObj2 = Obj("Skills2", t.transform);
		t.Aim = Add<UITexture>("Aim", t.transform);
		t.TrainObj = new Transform[15];
		// Creates 15 inactive hints, "Train0" to "Train14".
		for (int i = 0; i < 15; i++) t.TrainObj[i] = Obj("Train" + i, t.transform, false).transform;
		t.TrainObj_left = new Transform[0];
		t.Head_Lock = Obj("Head_Lock", t.transform, false).transform;
		t.Foot_Lock = Obj("Foot_Lock", t.transform, false).transform;
		t.AutoFightTween = Add<TweenColor>("AutoFight", t.transform);
		// The auto-fight tween exists but starts disabled.
		t.AutoFightTween.enabled = false;
		t.Cam3D = player.Mycamera;
		t.Cam2D = mc.transform.Find("Camera").GetComponent<Camera>();
	}

	/// <summary>
	/// The stage choice of the base, under parent: LevelSelect (chapter rows and stage rows,
	/// GuankaItem) and the ReadyInGame panel it opens (GoInGame), both inactive until opened.
	/// </summary>
	public static LevelSelect StagePanels(Transform parent)
	{
		// The stage choice starts inactive under parent, and so does ReadyInGame below.
		LevelSelect ls = Add<LevelSelect>("LevelSelect", parent, false);
		Transform t = ls.transform;
		// The chapter row is built at the scene root and registered as "prefabs/item_zj".
		GameObject zj = Obj("item_zj");
		zj.AddComponent<SendMessageTo>();
		Add<UILabel>("Label_Name", zj.transform);
		Add<UILabel>("Label_Num", zj.transform);
		Add<UISprite>("bg", zj.transform);
		ls.item_zj = Prefab(zj);
		GuankaItem gk = Add<GuankaItem>("item_gk");
		Transform g = gk.transform;
		// Every stage row links back to this LevelSelect through LS.
		gk.LS = ls;
		gk.gk_xulie = Add<UILabel>("xulie", g);
		gk.gk_name = Add<UILabel>("name", g);
		gk.EXP = Add<UILabel>("EXP", g);
		gk.Money = Add<UILabel>("Money", g);
		gk.Tili = Add<UILabel>("Tili", g);
		gk.newObj = Obj("new", g);
		gk.lockObj = Obj("lock", g);
		foreach (string s in new[] { "bg", "Sprite_EXP", "Sprite_Money", "Sprite_type" }) Add<UISprite>(s, g);
		Obj("kuang", g, false);
		ls.item_gk = Prefab(gk.gameObject);
		ls.grid_zj = Add<UIGrid>("grid_zj", t);
		// The stage grid sits under a UIScrollView named "scroll", while the chapter grid sits
		// directly under LevelSelect.
		ls.grid_gk = Add<UIGrid>("grid_gk", Add<UIScrollView>("scroll", t).transform);
		ls.Sdcs = Add<UILabel>("Sdcs", t);
		// buttons keeps "saodang" at index 0 and "start" at index 1.
		ls.buttons = new[] { Obj("saodang", t, false), Obj("start", t, false) };
		ls.askSD = Obj("askSD", t, false);
		ls.SDresult = Obj("SDresult", t, false);
		// These labels sit under askSD, and the two r_mokuai objects sit under SDresult.
		ls.ask_desc = Add<UILabel>("ask_desc", ls.askSD.transform);
		ls.ask_exp = Many<UILabel>("ask_exp", ls.askSD.transform, 2);
		ls.ask_money = Many<UILabel>("ask_money", ls.askSD.transform, 2);
		ls.r_mokuai = Obj("r_mokuai", ls.SDresult.transform);
		ls.r_mokuai_num = Add<UILabel>("r_mokuai_num", ls.SDresult.transform);

		ReadyInGame r = Add<ReadyInGame>("ReadyInGame", parent, false);
		Transform rt = r.transform;
		r.label_ = Many<UILabel>("label", rt, 5);
		r.roleMes = Many<UILabel>("roleMes", rt, 5);
		r.gunlevel = Many<UILabel>("gunlevel", rt, 3);
		r.misDec = Many<UILabel>("misDec", rt, 3);
		r.ddTili = Add<UILabel>("ddTili", rt);
		r.Startobj = Obj("Start", rt);
		r.roleGuns = Many<UITexture>("roleGun", rt, 3);
		r.gunpics = Many<UISprite>("gunpic", rt, 2);
		r.heads = Many<UISprite>("head", rt, 3);
		r.star1 = Objs("star1_", rt, 5);
		r.star2 = Objs("star2_", rt, 5);
		r.star3 = Objs("star3_", rt, 5);
		r.showobj = Obj("showobj", rt, false);
		// LevelSelect reaches ReadyInGame through Mession, so both panels must be built in this
		// one call.
		ls.Mession = r.gameObject;
		return ls;
	}
}
