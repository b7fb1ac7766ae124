// Stand-in for UnityEngine (Unity 4 engine API): Transform hierarchy with TRS maths (world = parent world * local).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Stores only local position, rotation and scale and derives each world value by walking up
	/// parentT, so every world getter or setter recomputes through all parents; reparenting keeps
	/// the children lists used by Find in step.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x != 0 ? a.x / b.x : 0, b.y != 0 ? a.y / b.y : 0, b.z != 0 ? a.z / b.z : 0);

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position
		{
			get => parentT == null ? lp : parentT.TransformPoint(lp);
			set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentT == null ? lr : parentT.rotation * lr;
			set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// World scale here is the componentwise product of local scales, ignoring rotation; Unity
		/// derives it from the world matrix, so rotated children of non-uniformly scaled parents
		/// differ there.
		/// </summary>
		public Vector3 lossyScale => parentT == null ? ls : Mul(parentT.lossyScale, ls);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Mul(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p) => Div(Quaternion.Inverse(rotation) * (p - position), lossyScale);
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		public void Rotate(Vector3 eulers) => lr = lr * Quaternion.Euler(eulers);
		public void Rotate(Vector3 axis, float angle) => lr = lr * Quaternion.AngleAxis(angle, axis);
		public void Translate(Vector3 translation) => position += TransformDirection(translation);

		/// <summary>Reparenting keeps the world position, rotation and scale (as Unity does) and runs OnEnable/OnDisable if activity changes.</summary>
		public Transform parent
		{
			get => parentT;
			set
			{
				if (ReferenceEquals(value, parentT) || ReferenceEquals(value, this)) return;
				for (Transform p = value; p != null; p = p.parentT) if (ReferenceEquals(p, this)) return;
				Vector3 wp = position, wsc = lossyScale; Quaternion wr = rotation;
				bool was = go.activeInHierarchy;
				parentT?.children.Remove(this);
				parentT = value;
				value?.children.Add(this);
				position = wp; rotation = wr; ls = value == null ? wsc : Div(wsc, value.lossyScale);
				Engine.ActiveChanged(go, was);
			}
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		/// <summary>Finds a child by name or "a/b" path, inactive children included.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (c.go.name == part && !c.destroyed) { next = c; break; }
				if ((t = next) == null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
	}
}
