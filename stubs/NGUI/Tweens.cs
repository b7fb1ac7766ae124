// Stand-in for NGUI 3.x (Tasharen UI library): tweeners that move a value from "from" to "to" over "duration" seconds of game time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style = Style.Once;
	public float duration = 1f, delay;
	float factor, dir = 1f, waited;

	protected abstract void Sample(float f);
	public void Play(bool forward) { dir = forward ? 1f : -1f; waited = 0f; enabled = true; }
	public void ResetToBeginning() { factor = dir < 0f ? 1f : 0f; waited = 0f; Sample(factor); }
	/// <summary>
	/// Each step uses Time.deltaTime, so Time.timeScale slows or stops these tweens. NGUI's
	/// ignoreTimeScale, on by default, steps by real time instead. This stub also has no animation
	/// curve and no onFinished callbacks.
	/// </summary>
	void Update()
	{
		if ((waited += Time.deltaTime) < delay) return;
		factor += dir * (duration > 0f ? Time.deltaTime / duration : 1f);
		if (style == Style.Loop && factor > 1f) factor -= Mathf.Floor(factor);
		else if (style == Style.PingPong && (factor > 1f || factor < 0f)) { factor = factor > 1f ? 2f - factor : -factor; dir = -dir; }
		bool finished = style == Style.Once && (factor >= 1f || factor <= 0f);
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (finished) enabled = false;
	}
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T t = go.GetComponent<T>() ?? go.AddComponent<T>();
		t.style = Style.Once; t.duration = duration; t.factor = 0f; t.dir = 1f; t.waited = 0f; t.delay = 0f; t.enabled = true;
		if (duration <= 0f) { t.Sample(1f); t.enabled = false; }
		return t;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) => transform.localPosition = from + (to - from) * f;
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		t.from = go.transform.localPosition; t.to = pos;
		return Begin<TweenPosition>(go, duration);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f) { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = Mathf.Lerp(from, to, f); }
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	protected override void Sample(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = Color.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) => transform.localRotation = Quaternion.Euler(from + (to - from) * f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) => transform.localScale = from + (to - from) * f;
}
