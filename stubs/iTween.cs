// Stand-in for iTween (Pixelplacement tween library): path maths and MoveTo; DrawPath draws nothing.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void DrawPath(Transform[] path, Color color) { }

	/// <summary>Point at percent (0..1) along a Catmull-Rom curve through the path's nodes (end tangents mirrored).</summary>
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		int n = path.Length;
		if (n == 1) return path[0].position;
		Vector3[] p = new Vector3[n + 2];
		for (int i = 0; i < n; i++) p[i + 1] = path[i].position;
		p[0] = p[1] + (p[1] - p[2]);
		p[n + 1] = p[n] + (p[n] - p[n - 1]);
		int sections = n - 1;
		float t = Mathf.Clamp01(percent) * sections;
		int s = Mathf.Min(Mathf.FloorToInt(t), sections - 1);
		float u = t - s;
		Vector3 a = p[s], b = p[s + 1], c = p[s + 2], d = p[s + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}

	/// <summary>Moves target to position over time seconds of game time (a newer MoveTo replaces an older one).</summary>
	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween old = target.GetComponent<iTween>();
		if (old != null) Destroy(old);
		iTween t = target.AddComponent<iTween>();
		t.from = target.transform.position; t.to = position; t.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		transform.position = Vector3.Lerp(from, to, f);
		if (f >= 1f) Destroy(this);
	}
}
