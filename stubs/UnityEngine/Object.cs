// Stand-in for UnityEngine (Unity 4 engine API): Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		// Unity's "fake null": a destroyed object compares equal to null and converts to false.
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) { bool da = Dead(a), db = Dead(b); return da || db ? da && db : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.QueueDestroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
			if (g) g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) => Engine.Clone(original, false, default, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, true, position, rotation);
		internal Object RawClone() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool activeSelfField = true, inScene, keep;
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
		/// tag manager is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			Attach(new Transform());
			if (scene) Engine.AddToScene(this);
		}
		void Attach(Component c) { c.go = this; comps.Add(c); }

		public Transform transform => (Transform)comps[0];
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfField;
		public bool activeInHierarchy { get { Transform p = transform.parentT; return activeSelfField && !destroyed && (p == null || p.go.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (activeSelfField == value) return;
			bool was = activeInHierarchy;
			activeSelfField = value;
			Engine.ActiveChanged(this, was);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T t = GetComponent<T>();
			if (t != null) return t;
			foreach (Transform ch in transform.children) if ((t = ch.go.GetComponentInChildren<T>()) != null) return t;
			return null;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.type != null && Engine.Find(this, rc.type) == null) AddComponent(rc.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (inScene) Engine.Added(c);
			return c;
		}

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, false);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, false);
		public void BroadcastMessage(string methodName) => Engine.Send(this, methodName, null, false, true);
		public void BroadcastMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, true);

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public static GameObject Find(string name) => Engine.FindByPath(name);
		/// <summary>
		/// A tag that was never defined simply finds nothing in this stub, and so does
		/// FindGameObjectsWithTag. Unity throws for a tag missing from the tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, isOn;
		internal virtual bool IsEnabled => true;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
		public void BroadcastMessage(string methodName) => go.BroadcastMessage(methodName);
		public void BroadcastMessage(string methodName, object value) => go.BroadcastMessage(methodName, value);

		public Animation animation => go.animation;
		public AudioSource audio => go.audio;
		public Collider collider => go.collider;
		public Renderer renderer => go.renderer;
		public ParticleSystem particleSystem => go.particleSystem;
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		internal override bool IsEnabled => _enabled;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; Engine.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, null, false);
		public Coroutine StartCoroutine(string methodName, object value) => Engine.StartCoroutine(this, methodName, value, true);
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, methodName);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	/// <summary>A running coroutine: a stack of iterators (nested IEnumerators run inside it) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float waitUntil;
		internal int yieldFrame;
		internal bool done;
	}
}
