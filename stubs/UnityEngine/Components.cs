// Stand-in for UnityEngine (Unity 4 engine API): built-in components and assets as plain value holders (no rendering, physics or sound).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		internal Material() { }
		public Material(Material source) { color = source.color; props = new Dictionary<string, object>(source.props); name = source.name; }
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; props[propertyName] = value; }
		public void SetFloat(string propertyName, float value) => props[propertyName] = value;
		public void SetTexture(string propertyName, Texture value) => props[propertyName] = value;
	}

	/// <summary>Tracks the playing clip; a clip ends after state.length / |speed| seconds of game time (length 1 unless set).</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string current, queued;
		float elapsed;
		public string defaultClip = "default";

		public AnimationState this[string name]
		{
			// An unknown name creates and stores a new state with length 1 in this stub, where
			// Unity returns null for a clip the Animation does not have.
			get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; }
		}
		public bool isPlaying => current != null;
		public bool IsPlaying(string name) => current == name;
		public bool Play() => Play(defaultClip);
		/// <summary>
		/// Returns true for any name, clip or not, while Unity's Play returns false when there is
		/// no such clip to play.
		/// </summary>
		public bool Play(string animation) { if (current != animation) { current = animation; elapsed = 0f; } queued = null; return true; }
		public void CrossFade(string animation) => Play(animation);
		/// <summary>
		/// The fade length is ignored and the clip switches at once, where Unity blends the old and
		/// new clips over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public AnimationState CrossFadeQueued(string animation) { if (current == null) Play(animation); else queued = animation; return this[animation]; }
		public void Stop() { current = queued = null; elapsed = 0f; }
		public void Stop(string name) { if (current == name) Stop(); }
		void Update()
		{
			if (current == null) return;
			AnimationState s = this[current];
			s.time = elapsed += Time.deltaTime * Math.Abs(s.speed);
			if (elapsed < s.length) return;
			string q = queued;
			Stop();
			if (q != null) Play(q);
		}
	}
	public class AnimationState { public string name; public float speed = 1f, length = 1f, time; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	/// <summary>No physics: Move just moves; always grounded.</summary>
	public class CharacterController : Collider
	{
		public CollisionFlags collisionFlags { get; private set; }
		public bool isGrounded => true;
		public Vector3 velocity { get; private set; }
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
			// Returns CollisionFlags.Below on every move, even in mid-air, whereas Unity reports
			// the sides that actually collided during the move.
			return collisionFlags = CollisionFlags.Below;
		}
	}
	public class Rigidbody : Component { public Vector3 velocity; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get => mat ??= new Material(); set => mat = value; }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position)
		{
			if (index >= positions.Length) Array.Resize(ref positions, index + 1);
			positions[index] = position;
		}
	}
	public class ParticleSystem : Component
	{
		public float emissionRate = 10f;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
	public class Projector : Behaviour { public Material material; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
	public class GUITexture : Behaviour { public Rect pixelInset; }

	/// <summary>Walks straight to the destination at speed (no navmesh), facing where it goes.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 dest;
		bool hasPath, stopped;
		public Vector3 destination { get => dest; set => SetDestination(value); }
		public Vector3 pathEndPosition => dest;
		public bool SetDestination(Vector3 target) { dest = target; hasPath = true; return true; }
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;
		void Update()
		{
			if (!hasPath || stopped) return;
			Vector3 pos = transform.position, d = dest - pos;
			d.y = 0f;
			if (d != Vector3.zero) transform.rotation = Quaternion.LookRotation(d);
			transform.position = Vector3.MoveTowards(pos, dest, speed * Time.deltaTime);
		}
	}

	/// <summary>Pinhole (or orthographic) projection over Screen.width x Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, orthographicSize = 5f;
		public bool orthographic;
		public float aspect => Screen.width / (float)Screen.height;
		public static Camera main => (Camera)Engine.comps.Find(c => c is Camera cam && !c.destroyed && cam.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera");
		public static Camera mainCamera => main;

		// screen point -> camera-space point at depth z
		Vector3 Local(Vector3 s, float z)
		{
			float nx = s.x / Screen.width * 2f - 1f, ny = s.y / Screen.height * 2f - 1f;
			if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z);
			float th = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * th * aspect * z, ny * th * z, z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * Local(position, position.z);
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(orthographic ? near : transform.position, orthographic ? transform.forward : near - transform.position);
		}
		public Ray ViewportPointToRay(Vector3 position) => ScreenPointToRay(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float nx, ny;
			if (orthographic) { nx = l.x / (orthographicSize * aspect); ny = l.y / orthographicSize; }
			else { float th = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); nx = l.x / (l.z * th * aspect); ny = l.y / (l.z * th); }
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, l.z);
		}
	}
}
