// Stand-in for UnityEngine (Unity 4 engine API): the host that drives frames, scenes and resources, and the engine core behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>What a test or console host uses to drive the stand-in engine.</summary>
	public static class Host
	{
		public static int FrameSleepMs = 1;          // real ms slept after each frame, so socket threads can deliver
		public static string DeviceId = "device-1";  // SystemInfo.deviceUniqueIdentifier
		public static RuntimePlatform Platform = DefaultPlatform;
		public static bool QuitRequested;             // set by Application.Quit
		public static bool Echo;                      // Debug.Log also prints to the console
		public static List<string> Log = new List<string>(); // every Debug line; "ERROR: " / "WARNING: " prefixes
		public static string DataPath = Path.Combine(Path.GetTempPath(), "unity-standin-data"); // Application.dataPath / persistentDataPath
		public static Vector3 MousePosition;          // Input.mousePosition
		public static List<Touch> Touches = new List<Touch>(); // Input.touchCount / GetTouch
		const RuntimePlatform DefaultPlatform = RuntimePlatform.WindowsPlayer;

		/// <summary>LoadLevel(name) clears the scene (DontDestroyOnLoad objects stay), then calls build; Awake/OnEnable of what build made run after it returns.</summary>
		public static void RegisterScene(string name, Action build) => Engine.scenes[name] = build;
		/// <summary>Resources.Load(path) returns this asset. A GameObject given here leaves the scene and becomes a template for Instantiate.</summary>
		public static void RegisterResource(string path, Object asset)
		{
			Engine.resources[path] = asset;
			if (asset is GameObject g && g.inScene) Engine.RemoveFromScene(g);
		}
		/// <summary>GetKeyDown/GetKeyUp(key) are true during the next frame only (KeyCode.Mouse0.. for mouse buttons and "Fire1").</summary>
		public static void PressKey(KeyCode key) { lock (Input.next) Input.next.Add(key); }

		/// <summary>One frame: pending level load, messages from outside (Engine.later), Start, FixedUpdate, Update, coroutines, LateUpdate, Destroy, then time advances.</summary>
		public static void Step(float dt = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Input.BeginFrame();
			if (Engine.pendingLoad != null) Engine.DoLoad();
			Action[] sent = Engine.later.ToArray(); Engine.later.Clear();
			foreach (Action a in sent) a();
			Engine.StartPending();
			// FixedUpdate runs exactly once per Step whatever dt is, and not at all while
			// timeScale is 0. Unity runs it on a fixed timestep, so a long frame gets several
			// calls and a short one may get none.
			if (Time.timeScale > 0f) Engine.Tick("FixedUpdate");
			Engine.Tick("Update");
			Engine.RunCoroutines();
			Engine.Tick("LateUpdate");
			Engine.ProcessDestroys();
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Input.now.Clear();
			if (FrameSleepMs > 0) Thread.Sleep(FrameSleepMs);
		}
		public static void Run(int frames, float dt = 0.02f) { for (int i = 0; i < frames; i++) Step(dt); }
		public static bool RunUntil(Func<bool> done, int maxFrames = 5000, float dt = 0.02f)
		{
			for (int i = 0; i < maxFrames; i++) { if (done()) return true; Step(dt); }
			return done();
		}

		/// <summary>Back to a blank engine: every object gone (no callbacks), prefs, scenes, resources, log, time, input cleared.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Engine.objects) { g.destroyed = true; foreach (Component c in g.comps) c.destroyed = true; }
			Engine.objects.Clear(); Engine.comps.Clear(); Engine.routines.Clear(); Engine.destroyQueue.Clear();
			Engine.pendingLoad = null; Engine.pendingOp = null; Engine.building = false; Engine.later.Clear();
			Engine.scenes.Clear(); Engine.resources.Clear();
			PlayerPrefs.DeleteAll();
			lock (Log) Log.Clear();
			Time.time = Time.realtimeSinceStartup = 0f; Time.frameCount = 0; Time.deltaTime = 0.02f; Time.timeScale = 1f;
			lock (Input.next) Input.next.Clear();
			Input.now.Clear(); MousePosition = Vector3.zero; Touches.Clear();
			QuitRequested = false; Platform = DefaultPlatform; Application.loadedLevelName = "";
			lock (AndroidJavaObject.Calls) AndroidJavaObject.Calls.Clear();
			AndroidJavaObject.BillingPaid = false;
		}

		internal static void Write(string line)
		{
			lock (Log) Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}
	}

	/// <summary>Engine core: scene lists, lifecycle messages, SendMessage, coroutines, Destroy, Instantiate, level loading.</summary>
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>(); // scene objects in creation order
		internal static List<Component> comps = new List<Component>();     // scene components in creation order
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingLoad;
		internal static AsyncOperation pendingOp;
		internal static bool building; // while a scene builder runs, Awake/OnEnable wait until it returns
		internal static List<Action> later = new List<Action>(); // messages from outside (UnitySendMessage), delivered at the next frame's start

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		// ---- scene membership ----
		internal static void AddToScene(GameObject g) { g.inScene = true; objects.Add(g); comps.AddRange(g.comps); }
		internal static void Added(Component c) { comps.Add(c); Wake(c); }
		internal static void RemoveFromScene(GameObject g)
		{
			g.inScene = false; objects.Remove(g);
			foreach (Component c in g.comps) { comps.Remove(c); c.awoken = c.started = c.isOn = false; }
			routines.RemoveAll(r => ReferenceEquals(r.owner.go, g));
			foreach (Transform t in g.transform.children) RemoveFromScene(t.go);
		}
		internal static Component Find(GameObject g, Type t) => g.comps.Find(c => t.IsInstanceOfType(c) && !c.destroyed);

		// ---- activation ----
		internal static void Wake(Component c)
		{
			if (building || c.destroyed || !c.go.activeInHierarchy) return;
			if (!c.awoken) { c.awoken = true; Message(c, "Awake"); }
			if (!c.destroyed && !c.isOn && c.IsEnabled && c.go.activeInHierarchy) { c.isOn = true; Message(c, "OnEnable"); }
		}
		internal static void Activate(GameObject g)
		{
			if (building) return;
			foreach (Component c in g.comps.ToArray()) Wake(c);
			foreach (Transform t in g.transform.children.ToArray()) if (t.go.activeSelf && g.activeInHierarchy) Activate(t.go);
		}
		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.comps.ToArray()) if (c.isOn) { c.isOn = false; Message(c, "OnDisable"); }
			foreach (Coroutine r in routines) if (ReferenceEquals(r.owner.go, g)) r.done = true;
			foreach (Transform t in g.transform.children.ToArray()) Deactivate(t.go);
		}
		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (!g.inScene || g.destroyed) return;
			bool now = g.activeInHierarchy;
			if (now && !was) Activate(g); else if (was && !now) Deactivate(g);
		}
		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || !b.go.inScene || !b.awoken || building || b.destroyed) return;
			if (b.enabled && !b.isOn && b.go.activeInHierarchy) { b.isOn = true; Message(b, "OnEnable"); }
			else if (!b.enabled && b.isOn) { b.isOn = false; Message(b, "OnDisable"); }
		}

		// ---- frame phases ----
		internal static void StartPending()
		{
			foreach (Component c in comps.ToArray())
				if (!c.destroyed && c.awoken && !c.started && c.IsEnabled && c.go.activeInHierarchy) { c.started = true; Message(c, "Start"); }
		}
		internal static void Tick(string message)
		{
			foreach (Component c in comps.ToArray())
				if (!c.destroyed && c.started && c.IsEnabled && c.go.activeInHierarchy) Message(c, message);
		}
		internal static void QueueDestroy(Object o, float t) => destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		internal static void ProcessDestroys()
		{
			for (int i = 0; i < destroyQueue.Count; i++)
				if (destroyQueue[i].Value <= Time.time) { Object o = destroyQueue[i].Key; destroyQueue.RemoveAt(i--); DestroyNow(o); }
			Compact();
		}
		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			comps.RemoveAll(c => c.destroyed);
			routines.RemoveAll(r => r.done);
		}
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.go);
				foreach (Component c in g.comps.ToArray()) Kill(c);
				g.transform.parentT?.children.Remove(g.transform);
				g.destroyed = true;
			}
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c) { Kill(c); c.go?.comps.Remove(c); }
			else o.destroyed = true;
		}
		static void Kill(Component c)
		{
			if (c.destroyed) return;
			if (c.isOn) { c.isOn = false; Message(c, "OnDisable"); }
			if (c.awoken) Message(c, "OnDestroy");
			c.destroyed = true;
		}

		// ---- level loading ----
		internal static void DoLoad()
		{
			string name = pendingLoad; AsyncOperation op = pendingOp;
			pendingLoad = null; pendingOp = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentT == null && !g.keep) DestroyNow(g);
			Compact();
			// As Unity: the scene is found whatever the case of its name, and the level takes the scene's own name.
			foreach (string k in scenes.Keys) if (string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) name = k;
			Application.loadedLevelName = name;
			building = true;
			try
			{
				// A name with no registered scene still clears the current scene and loads an
				// empty one here. Unity logs an error for a level missing from the build and keeps
				// the current scene.
				if (scenes.TryGetValue(name, out Action build)) build();
				else Debug.LogWarning("LoadLevel: no scene registered for '" + name + "', loading an empty scene");
			}
			catch (Exception e) { LogException(e); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parentT == null && g.activeSelf) Activate(g);
			if (op != null) op.isDone = true;
		}

		// ---- reflection messages ----
		internal static MethodInfo[] Methods(Type type, string name)
		{
			lock (methodCache)
			{
				if (methodCache.TryGetValue((type, name), out MethodInfo[] ms)) return ms;
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(All))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition() && x.GetParameters().Length == m.GetParameters().Length)) list.Add(m);
				return methodCache[(type, name)] = list.ToArray();
			}
		}
		static void Message(Component c, string name)
		{
			foreach (MethodInfo m in Methods(c.GetType(), name))
				if (m.GetParameters().Length == 0) { Invoke(c, m, null); return; }
		}
		static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, m.Name);
			}
			catch (Exception e) { LogException(e); }
		}
		internal static void LogException(Exception e)
		{
			string first = e.StackTrace?.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(first) ? "" : "\n" + first));
		}
		static bool Fits(Type t, object arg) => arg == null ? !t.IsValueType || Nullable.GetUnderlyingType(t) != null : t.IsInstanceOfType(arg);

		/// <summary>SendMessage/BroadcastMessage: every component with a method of that name (private too), with the argument or without.</summary>
		internal static void Send(GameObject g, string name, object arg, bool hasArg, bool broadcast)
		{
			if (g.destroyed || !g.activeInHierarchy) return;
			if (!SendTree(g, name, arg, hasArg, broadcast))
				Debug.LogError((broadcast ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
		}
		static bool SendTree(GameObject g, string name, object arg, bool hasArg, bool broadcast)
		{
			bool got = false;
			foreach (Component c in g.comps.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo[] ms = Methods(c.GetType(), name);
				if (ms.Length == 0) continue;
				got = true;
				MethodInfo pick = null; object[] args = null;
				if (hasArg) foreach (MethodInfo m in ms) { ParameterInfo[] ps = m.GetParameters(); if (ps.Length == 1 && Fits(ps[0].ParameterType, arg)) { pick = m; args = new[] { arg }; break; } }
				if (pick == null) pick = Array.Find(ms, m => m.GetParameters().Length == 0);
				if (pick == null) Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": the argument does not fit " + ms[0]);
				else Invoke(c, pick, args);
			}
			if (broadcast)
				foreach (Transform t in g.transform.children.ToArray())
					if (t.go.activeInHierarchy) got |= SendTree(t.go, name, arg, hasArg, true);
			return got;
		}

		internal static GameObject FindByPath(string path)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool rooted = path[0] == '/';
			string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject g in objects)
			{
				if (g.destroyed || g.name != parts[0] || (rooted && g.transform.parentT != null)) continue;
				Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (mb.go == null || mb.destroyed || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = mb, method = method };
			co.stack.Push(routine);
			Advance(co);
			if (!co.done) routines.Add(co);
			return co;
		}
		internal static Coroutine StartCoroutine(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Array.FindAll(Methods(mb.GetType(), name), m => typeof(IEnumerator).IsAssignableFrom(m.ReturnType));
			object[] args = null;
			MethodInfo pick = hasArg ? Array.Find(ms, m => m.GetParameters().Length == 1 && Fits(m.GetParameters()[0].ParameterType, arg)) : null;
			if (pick != null) args = new[] { arg };
			else pick = Array.Find(ms, m => m.GetParameters().Length == 0);
			if (pick == null && (pick = Array.Find(ms, m => m.GetParameters().Length == 1)) != null)
			{
				Type pt = pick.GetParameters()[0].ParameterType;
				args = new[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
			}
			if (pick == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
			IEnumerator e;
			try { e = (IEnumerator)pick.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception ex) { LogException(ex); return null; }
			return StartCoroutine(mb, e, name);
		}
		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine r in routines) if (ReferenceEquals(r.owner, mb) && (name == null || r.method == name)) r.done = true;
		}
		static bool Ready(Coroutine co)
		{
			if (Time.frameCount <= co.yieldFrame) return false;
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.time >= co.waitUntil;
				case Coroutine c: return c.done;
				case AsyncOperation op: return op.isDone;
				case WWW w: return w.isDone;
				default: return true;
			}
		}
		internal static void RunCoroutines()
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				if (Ready(co)) Advance(co);
			}
			routines.RemoveAll(r => r.done);
		}
		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				if (!co.owner || !co.owner.go.activeInHierarchy) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); co.done = true; return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); if (co.stack.Count == 0) co.done = true; continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = y; co.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds ws) co.waitUntil = Time.time + ws.seconds;
				return;
			}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, bool placed, Vector3 pos, Quaternion rot)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			// A plain asset is copied field by field. A cloned Material therefore shares its
			// property dictionary with the source, so SetFloat on one shows in the other, where
			// Unity gives the copy its own data.
			if (src == null) { Object copy = original.RawClone(); copy.name = original.name + "(Clone)"; return copy; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Object> made = new List<Object>();
			Collect(src, map, made);
			foreach (Object o in made) Remap(o, map);
			GameObject root = (GameObject)map[src];
			Transform rt = root.transform;
			rt.parentT = null;
			rt.localPosition = placed ? pos : src.transform.position;
			rt.localRotation = placed ? rot : src.transform.rotation;
			root.name = src.name + "(Clone)";
			root.keep = false;
			foreach (Object o in made) if (o is GameObject g) { g.inScene = true; objects.Add(g); } else comps.Add((Component)o);
			if (root.activeSelf) Activate(root);
			return map[original];
		}
		static void Collect(GameObject g, Dictionary<Object, Object> map, List<Object> made)
		{
			GameObject cg = (GameObject)g.RawClone();
			cg.inScene = false;
			map[g] = cg; made.Add(cg);
			foreach (Component c in g.comps)
			{
				Component cc = (Component)c.RawClone();
				cc.awoken = cc.started = cc.isOn = false;
				map[c] = cc; made.Add(cc);
			}
			foreach (Transform t in g.transform.children) Collect(t.go, map, made);
		}
		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
				List<FieldInfo> list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(Object); t = t.BaseType) list.AddRange(Array.FindAll(t.GetFields(All), f => !f.IsLiteral));
				return fieldCache[type] = list.ToArray();
			}
		}
		/// <summary>Fields that point into the cloned hierarchy are pointed at the clones; arrays and lists are copied.</summary>
		static void Remap(Object o, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(o.GetType()))
			{
				object v = f.GetValue(o), nv = v;
				if (v is Object u) { if (map.TryGetValue(u, out Object m)) nv = m; }
				else if (v is Array a && a.Rank == 1) { Array c = (Array)a.Clone(); for (int i = 0; i < c.Length; i++) if (c.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) c.SetValue(m, i); nv = c; }
				else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
				{
					IList c = (IList)Activator.CreateInstance(v.GetType(), v);
					for (int i = 0; i < c.Count; i++) if (c[i] is Object e && map.TryGetValue(e, out Object m)) c[i] = m;
					nv = c;
				}
				if (!ReferenceEquals(nv, v)) f.SetValue(o, nv);
			}
		}
	}
}
