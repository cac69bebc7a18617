// A stand-in for the LeanTween tweening library, not the real library: a small working tween
// replacement holding only the members the scripts in src/ call. The engine stand-in calls
// LeanTween.update(Time.deltaTime) once per frame; tests call LeanTween.reset() between tests.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	linear,
	easeOutSine,
	easeOutBack,
	easeInBack
}

/// <summary>One running tween; every setter returns the same tween so that calls chain.</summary>
public class LTDescr
{
	internal GameObject go;
	internal float time;
	internal float delay;
	internal float passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Func<Action<float>> begin;	// reads the start value, returns the setter for an eased ratio
	internal Action<float> apply;
	internal Action<object> onComplete;
	internal object onCompleteParam;
	internal bool done;

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete == null ? null : _ => onComplete();
		return this;
	}

	public LTDescr setOnComplete(Action<object> onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setOnCompleteParam(object onCompleteParam)
	{
		this.onCompleteParam = onCompleteParam;
		return this;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr alpha(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			Text text = sr == null ? go.GetComponent<Text>() : null;
			if (sr != null) {
				float from = sr.color.a;
				return r => { Color c = sr.color; c.a = lerp(from, to, r); sr.color = c; };
			}
			if (text != null) {
				float from = text.color.a;
				return r => { Color c = text.color; c.a = lerp(from, to, r); text.color = c; };
			}
			return r => { };
		});
	}

	public static LTDescr color(GameObject go, Color to, float time)
	{
		return add(go, time, () => {
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			Text text = sr == null ? go.GetComponent<Text>() : null;
			if (sr != null) {
				Color from = sr.color;
				return r => sr.color = lerp(from, to, r);
			}
			if (text != null) {
				Color from = text.color;
				return r => text.color = lerp(from, to, r);
			}
			return r => { };
		});
	}

	public static LTDescr textAlpha(RectTransform rt, float to, float time)
	{
		GameObject go = rt.gameObject;
		return add(go, time, () => {
			Text text = go.GetComponent<Text>();
			if (text == null)
				return r => { };
			float from = text.color.a;
			return r => { Color c = text.color; c.a = lerp(from, to, r); text.color = c; };
		});
	}

	public static LTDescr textColor(RectTransform rt, Color to, float time)
	{
		GameObject go = rt.gameObject;
		return add(go, time, () => {
			Text text = go.GetComponent<Text>();
			if (text == null)
				return r => { };
			Color from = text.color;
			return r => text.color = lerp(from, to, r);
		});
	}

	public static LTDescr moveX(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.position.x;
			return r => { Vector3 p = t.position; p.x = lerp(from, to, r); t.position = p; };
		});
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.localPosition.x;
			return r => { Vector3 p = t.localPosition; p.x = lerp(from, to, r); t.localPosition = p; };
		});
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.localPosition.y;
			return r => { Vector3 p = t.localPosition; p.y = lerp(from, to, r); t.localPosition = p; };
		});
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			Vector3 from = t.localPosition;
			return r => t.localPosition = lerp(from, to, r);
		});
	}

	public static LTDescr rotate(GameObject go, Vector3 to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			Vector3 from = t.eulerAngles;
			return r => t.eulerAngles = lerp(from, to, r);
		});
	}

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			Vector3 from = t.localEulerAngles;
			return r => t.localEulerAngles = lerp(from, to, r);
		});
	}

	public static LTDescr rotateY(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.localEulerAngles.y;
			return r => { Vector3 e = t.localEulerAngles; e.y = lerp(from, to, r); t.localEulerAngles = e; };
		});
	}

	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.localEulerAngles.z;
			return r => { Vector3 e = t.localEulerAngles; e.z = lerp(from, to, r); t.localEulerAngles = e; };
		});
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			Vector3 from = t.localScale;
			return r => t.localScale = lerp(from, to, r);
		});
	}

	public static LTDescr scaleY(GameObject go, float to, float time)
	{
		return add(go, time, () => {
			Transform t = go.transform;
			float from = t.localScale.y;
			return r => { Vector3 s = t.localScale; s.y = lerp(from, to, r); t.localScale = s; };
		});
	}

	/// <summary>Removes the object's tweens without calling their onComplete.</summary>
	public static void cancel(GameObject go)
	{
		foreach (LTDescr tw in tweens)
			if (ReferenceEquals(tw.go, go))
				tw.done = true;
		tweens.RemoveAll(tw => tw.done);
	}

	public static void cancelAll()
	{
		reset();
	}

	/// <summary>Drops every tween (tests call it between tests).</summary>
	public static void reset()
	{
		foreach (LTDescr tw in tweens)
			tw.done = true;
		tweens.Clear();
	}

	/// <summary>Advances every tween by one frame; the engine stand-in calls it once per frame.</summary>
	public static void update(float deltaTime)
	{
		// The frame time comes in as an argument here, while the library's update() takes none and
		// reads the time itself.
		foreach (LTDescr tw in tweens.ToArray()) {
			if (tw.done)
				continue;
			if (tw.go == null) {	// destroyed: dropped silently
				remove(tw);
				continue;
			}
			tw.passed += deltaTime;
			if (tw.passed < tw.delay)
				continue;
			float ratio = tw.time <= 0f ? 1f : Math.Min(1f, (tw.passed - tw.delay) / tw.time);
			try {
				if (tw.apply == null)
					tw.apply = tw.begin();
				tw.apply(ratio >= 1f ? 1f : eased(tw.ease, ratio));
				if (ratio >= 1f) {
					remove(tw);
					if (tw.onComplete != null)
						tw.onComplete(tw.onCompleteParam);
				}
			} catch (Exception e) {	// logged as Unity's player does; the next frame goes on
				remove(tw);
				UnityStandIn.Engine.Report(e, "tween on " + tw.go.name);
			}
		}
	}

	static LTDescr add(GameObject go, float time, Func<Action<float>> begin)
	{
		LTDescr tw = new LTDescr { go = go, time = time, begin = begin };
		tweens.Add(tw);
		return tw;
	}

	static void remove(LTDescr tw)
	{
		tw.done = true;
		tweens.Remove(tw);
	}

	static float eased(LeanTweenType ease, float t)
	{
		const float s = 1.70158f;
		switch (ease) {
			case LeanTweenType.easeOutSine:
				return (float)Math.Sin(t * Math.PI / 2);
			case LeanTweenType.easeOutBack:
				t -= 1f;
				return t * t * ((s + 1f) * t + s) + 1f;
			case LeanTweenType.easeInBack:
				return t * t * ((s + 1f) * t - s);
			default:
				return t;
		}
	}

	// Ratio 1 gives the exact end value.
	static float lerp(float from, float to, float r)
	{
		return r == 1f ? to : from + (to - from) * r;
	}

	static Vector3 lerp(Vector3 from, Vector3 to, float r)
	{
		return new Vector3(lerp(from.x, to.x, r), lerp(from.y, to.y, r), lerp(from.z, to.z, r));
	}

	static Color lerp(Color from, Color to, float r)
	{
		return new Color(lerp(from.r, to.r, r), lerp(from.g, to.g, r), lerp(from.b, to.b, r), lerp(from.a, to.a, r));
	}
}
