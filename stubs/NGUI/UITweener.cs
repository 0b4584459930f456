// Plain stand-in for the NGUI UI library: tweens that run over the frames in Update and report when they end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public delegate void OnFinished(UITweener tween);
	public OnFinished onFinished;
	public Method method = Method.Linear;
	public float duration = 1f;
	float mFactor;

	void Update()
	{
		// Progress here always plays once, with no delay, loop or ping-pong style of the kind
		// NGUI's tweens offer.
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + Time.deltaTime / duration) : 1f;
		float t = mFactor;
		// The curves here are polynomials (t squared, t(2 − t) and smoothstep), while NGUI shapes
		// them with sine curves, so values between the start and the end differ.
		if (method == Method.EaseIn) t = t * t;
		else if (method == Method.EaseOut) t = t * (2f - t);
		else if (method == Method.EaseInOut) t = t * t * (3f - 2f * t);
		OnUpdate(t);
		if (mFactor < 1f) return;
		// Disabled before the callback, so that a callback may begin this tween again.
		enabled = false;
		if (onFinished != null) onFinished(this);
	}

	protected abstract void OnUpdate(float factor);

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.method = Method.Linear;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition c = Begin<TweenPosition>(go, duration);
		c.from = go.transform.localPosition; c.to = pos;
		return c;
	}
}

public class TweenRotation : UITweener
{
	public Quaternion from, to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Slerp(from, to, f); }
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation c = Begin<TweenRotation>(go, duration);
		c.from = go.transform.localRotation; c.to = rot;
		return c;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale c = Begin<TweenScale>(go, duration);
		c.from = go.transform.localScale; c.to = scale;
		return c;
	}
}

public class TweenAlpha : UITweener
{
	public float from, to;
	protected override void OnUpdate(float f) { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.alpha = Mathf.Lerp(from, to, f); }
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha c = Begin<TweenAlpha>(go, duration);
		UIWidget w = go.GetComponent<UIWidget>();
		c.from = w != null ? w.alpha : 1f; c.to = alpha;
		return c;
	}
}
