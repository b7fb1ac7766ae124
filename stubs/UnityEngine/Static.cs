// Stand-in for UnityEngine (Unity 4 engine API): static services (Application, PlayerPrefs, Time, Debug, Input, Resources, ...), enums, attributes, WWW, Android bridge.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The load happens at the start of the next frame (Host.Step), as in Unity.</summary>
		public static void LoadLevel(string name) { Engine.pendingLoad = name; Engine.pendingOp = null; }
		public static AsyncOperation LoadLevelAsync(string name) { AsyncOperation op = new AsyncOperation(); Engine.pendingLoad = name; Engine.pendingOp = op; return op; }
		public static void Quit() { Host.QuitRequested = true; }
		public static RuntimePlatform platform => Host.Platform;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string dataPath => Dir(Host.DataPath);
		public static string persistentDataPath => Dir(Host.DataPath);
		static string Dir(string p) { Directory.CreateDirectory(p); return p; }
		public static int targetFrameRate { get; set; } = -1;
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	/// <summary>In memory; each key keeps its type (GetInt on a string key gives the default, GetString on an int key gives "").</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static T Get<T>(string key, T def) { lock (prefs) return prefs.TryGetValue(key, out object v) && v is T t ? t : def; }
		static void Set(string key, object v) { lock (prefs) prefs[key] = v; }
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) { lock (prefs) return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (prefs) prefs.Remove(key); }
		public static void DeleteAll() { lock (prefs) prefs.Clear(); }
		public static void Save() { }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 0.02f;        // scaled
		public static float realtimeSinceStartup { get; internal set; }       // unscaled, simulated
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public static class Debug
	{
		static string Text(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Host.Write(Text(message));
		public static void LogWarning(object message) => Host.Write("WARNING: " + Text(message));
		public static void LogError(object message) => Host.Write("ERROR: " + Text(message));
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Nothing is pressed unless the host says so (Host.PressKey, Host.MousePosition, Host.Touches).</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), now = new HashSet<KeyCode>();
		internal static void BeginFrame() { lock (next) { now.UnionWith(next); next.Clear(); } }
		static bool Button(string name) => name == "Fire1" ? now.Contains(KeyCode.Mouse0) : name == "Fire2" ? now.Contains(KeyCode.Mouse1) : name == "Fire3" && now.Contains(KeyCode.Mouse2);
		public static bool GetKeyDown(KeyCode key) => now.Contains(key);
		public static bool GetKeyUp(KeyCode key) => now.Contains(key);
		public static bool GetMouseButtonDown(int button) => now.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => now.Contains(KeyCode.Mouse0 + button);
		public static bool GetButton(string buttonName) => Button(buttonName);
		public static bool GetButtonDown(string buttonName) => Button(buttonName);
		public static bool GetButtonUp(string buttonName) => Button(buttonName);
		public static Vector3 mousePosition => Host.MousePosition;
		public static int touchCount => Host.Touches.Count;
		public static Touch GetTouch(int index) => Host.Touches[index];
		public static LocationService location { get; } = new LocationService();
	}

	public class LocationService { public void Stop() { } }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int width => 960;
		public static int height => 640;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier => Host.DeviceId;
		public static string deviceName => "stand-in";
	}

	public static class iPhoneSettings
	{
		public static string systemName => "stand-in";
		public static string systemVersion => "1.0";
	}

	public static class iPhoneUtils { public static void Vibrate() { } }

	public static class AudioListener { public static bool pause; }

	/// <summary>Registered assets (Host.RegisterResource) win; otherwise a blank Texture2D for the icon folders, else an empty GameObject template outside the scene.</summary>
	public static class Resources
	{
		static readonly HashSet<string> textureFolders = new HashSet<string> { "gunspic", "Equip", "Skills", "Others", "Module", "building", "mission", "mmLogo" };
		public static Object Load(string path)
		{
			if (Engine.resources.TryGetValue(path, out Object o) && o) return o;
			int last = path.LastIndexOf('/');
			string leaf = path.Substring(last + 1), folder = last < 0 ? "" : path.Substring(0, path.IndexOf('/'));
			Object made = textureFolders.Contains(folder) ? new Texture2D { name = leaf } : new GameObject(leaf, false);
			return Engine.resources[path] = made;
		}
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
	}

	/// <summary>No physics: nothing is ever hit.</summary>
	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default; return false; }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { hitInfo = default; return false; }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
	public class GUIStyle { public TextAnchor alignment; public GUIStyleState normal = new GUIStyleState(); }
	public class GUIStyleState { public Color textColor = Color.black; }

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27, Space = 32, F1 = 282, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, JoystickButton7 = 357 }

	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	/// <summary>A real HTTP GET, started when it is made; a coroutine that yields it waits until it is done. error is null on success.</summary>
	public class WWW : IDisposable
	{
		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
		readonly System.Threading.Tasks.Task<string> get;
		public WWW(string url) { this.url = url; get = Get(url); }
		static async System.Threading.Tasks.Task<string> Get(string url)
		{
			using (System.Net.Http.HttpResponseMessage r = await http.GetAsync(url))
				return await r.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
		public string url { get; }
		public bool isDone => get.IsCompleted;
		public string error => get.IsFaulted ? get.Exception.GetBaseException().Message : null;
		public string text => get.IsCompletedSuccessfully ? get.Result : "";
		public AssetBundle assetBundle => null;
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public Object mainAsset;
		public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
	}

	/// <summary>Plain Java bridge: constructors and calls are recorded in Calls, e.g. "com.x.Pay.Order(a, b)".</summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new " + className, args); }
		internal AndroidJavaObject(string className, bool quiet) { this.className = className; }
		static void Record(string what, object[] args) { lock (Calls) Calls.Add(what + "(" + string.Join(", ", args ?? new object[0]) + ")"); }
		public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName, true) : default;
		public void Call(string methodName, params object[] args)
		{
			Record(className + "." + methodName, args);
			Answer(methodName, args);
		}
		/// <summary>Set by a test's own call only: the next order the billing service answers is paid.</summary>
		public static bool BillingPaid;
		// BILLING ANSWER: the payment wrappers (payWrapperMM, payWrapperAlipay) are a billing service that is
		// not here. An order ends with the game object's path and the method to call back, as UnitySendMessage
		// would, and the answer reaches it at the next frame, not inside the order call; it is "false" (unpaid)
		// unless a test set BillingPaid for this one order.
		void Answer(string methodName, object[] args)
		{
			if (!className.EndsWith(".payWrapperMM") && !className.EndsWith(".payWrapperAlipay") || methodName != "Unity_Order" && methodName != "Order") return;
			bool paid = BillingPaid;
			BillingPaid = false;
			string path = (string)args[args.Length - 2], method = (string)args[args.Length - 1];
			Engine.later.Add(() => GameObject.Find(path)?.SendMessage(method, paid ? "true" : "false"));
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
