// Stand-in for NGUI 3.x (Tasharen UI library): widgets, panels and scroll/drag helpers as plain MonoBehaviours holding their values (no drawing).
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject => gameObject;
	public Transform cachedTransform => transform;
	public abstract float alpha { get; set; }
	/// <summary>The nearest UIRect above this one.</summary>
	public UIRect parent => transform.parent != null ? NGUITools.FindInParents<UIRect>(transform.parent.gameObject) : null;
	public abstract void SetRect(float x, float y, float width, float height);
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth, width = 100, height = 100;
	public override float alpha { get => color.a; set => color.a = value; }
	/// <summary>
	/// The sizes are stored exactly as given. NGUI's width and height setters raise a value below
	/// the widget's minimum size to that minimum and mark the widget for redraw.
	/// </summary>
	public void SetDimensions(int w, int h) { width = w; height = h; }
	/// <summary>Bottom-left corner x,y and size, centred pivot.</summary>
	public override void SetRect(float x, float y, float w, float h)
	{
		width = Mathf.RoundToInt(w); height = Mathf.RoundToInt(h);
		transform.localPosition = new Vector3(x + w * 0.5f, y + h * 0.5f, transform.localPosition.z);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}

public class UIBasicSprite : UIWidget { public float fillAmount = 1f; }
public class UISprite : UIBasicSprite { public UIAtlas atlas; public string spriteName = ""; }
public class UITexture : UIBasicSprite { public Texture mainTexture; public Rect uvRect = new Rect(0f, 0f, 1f, 1f); }
public class UIAtlas : MonoBehaviour { }
public class UIFont : MonoBehaviour { }

/// <summary>baseClipRegion is (centre x, centre y, width, height); clipRange is the NGUI 2 view of it (offset included).</summary>
public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
	public Vector2 clipOffset;
	public override float alpha { get => mAlpha; set => mAlpha = Mathf.Clamp01(value); }
	public Vector4 clipRange
	{
		get => new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
		set => baseClipRegion = new Vector4(value.x - clipOffset.x, value.y - clipOffset.y, value.z, value.w);
	}
	public override void SetRect(float x, float y, float width, float height) => baseClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
}

public class UIInput : MonoBehaviour
{
	public string value = "";
	public string text { get => value; set => this.value = value; }
	public Color activeTextColor = Color.white;
}

public class UIProgressBar : MonoBehaviour
{
	float mValue = 1f;
	public float value { get => mValue; set => mValue = Mathf.Clamp01(value); }
}
public class UISlider : UIProgressBar { public float sliderValue { get => value; set => this.value = value; } }

/// <summary>Lays out active children in rows (Horizontal) or columns (Vertical) of cellWidth x cellHeight.</summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool sorted, hideInactive = true;

	void Start() => Reposition();
	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform t in transform) if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		int x = 0, y = 0;
		foreach (Transform t in list)
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public Movement movement = Movement.Horizontal;
	Vector3 startPos; Vector2 startOffset; bool saved;
	public bool canMoveHorizontally => movement == Movement.Horizontal || movement == Movement.Unrestricted;
	public bool canMoveVertically => movement == Movement.Vertical || movement == Movement.Unrestricted;
	void Awake() { startPos = transform.localPosition; UIPanel p = GetComponent<UIPanel>(); if (p != null) startOffset = p.clipOffset; saved = true; }
	/// <summary>Back to where the view was when it woke.</summary>
	public void ResetPosition()
	{
		// This goes back to the position and clip offset saved in Awake. NGUI's ResetPosition
		// instead moves the content so the top-left of its bounds (per contentPivot) shows in the
		// panel.
		if (!saved) return;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = startPos;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = startOffset;
	}
}

public class UIDragScrollView : MonoBehaviour { public UIScrollView scrollView; }
public class UIDragObject : MonoBehaviour { public Transform target; }

/// <summary>Springs the panel above so the child nearest the panel centre is centred.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public GameObject centeredObject;
	public void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Transform pt = panel.cachedTransform;
		Vector3 centre = new Vector3(panel.clipRange.x, panel.clipRange.y, 0f);
		Transform best = null; float bestD = float.MaxValue;
		foreach (Transform t in transform)
		{
			if (!t.gameObject.activeInHierarchy) continue;
			float d = Vector3.Distance(pt.InverseTransformPoint(t.position), centre);
			if (d < bestD) { bestD = d; best = t; }
		}
		if (best == null) return;
		centeredObject = best.gameObject;
		Vector3 off = pt.InverseTransformPoint(best.position) - centre;
		UIScrollView sv = panel.GetComponent<UIScrollView>();
		if (sv != null && !sv.canMoveHorizontally) off.x = 0f;
		if (sv != null && !sv.canMoveVertically) off.y = 0f;
		off.z = 0f;
		SpringPanel.Begin(panel.cachedGameObject, pt.localPosition - off, springStrength);
	}
}

/// <summary>Moves the panel's local position to target (and its clip offset the opposite way), then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos; sp.strength = strength; sp.enabled = true;
		return sp;
	}
	void Update()
	{
		Vector3 before = transform.localPosition;
		// The spring steps by Time.deltaTime, so time scale changes its speed. NGUI's SpringPanel
		// steps by real time and also updates the scroll bars and calls onFinished, which this
		// stub does not.
		Vector3 next = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
		if (Vector3.Distance(next, target) < 0.01f) { next = target; enabled = false; }
		transform.localPosition = next;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - (next.x - before.x), p.clipOffset.y - (next.y - before.y));
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch { public Vector2 pos, delta; }
	/// <summary>The touch of the event being handled; a host sets it before sending OnDrag/OnPress.</summary>
	public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public static class NGUITools
{
	/// <summary>The component on go or the nearest parent that has one.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) { T c = t.GetComponent<T>(); if (c != null) return c; }
		return null;
	}
}

/// <summary>
/// This is a plain field with a fixed default. Setting it loads no dictionary and notifies no
/// listeners, unlike NGUI's language property, which selects the language and broadcasts the
/// change.
/// </summary>
public static class Localization { public static string language = "English"; }
