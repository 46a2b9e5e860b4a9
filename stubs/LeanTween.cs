// Working replacement for the LeanTween tweening library: each tween moves its value linearly over
// scaled time (unscaled with setIgnoreTimeScale), after its delay; a ping-pong tween goes back and
// forth until it is cancelled.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LTDescr
{
	public int id;
	internal Object target;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal float time, delay, elapsed;
	internal bool started, pingPong, backwards, paused, done, unscaled;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setIgnoreTimeScale(bool useUnScaledTime) { unscaled = useUnScaledTime; return this; }

	internal void Update(float dt)
	{
		if (!target) { done = true; return; }
		if (!started)
		{
			delay -= dt;
			if (delay > 1e-6f) return;
			started = true;
			from = get();
			dt = -delay;
		}
		elapsed += dt;
		float t = time <= 0 ? 1 : Math.Min(elapsed / time, 1);
		set(backwards ? Vector3.Lerp(to, from, t) : Vector3.Lerp(from, to, t));
		if (t < 1) return;
		if (pingPong) { backwards = !backwards; elapsed = 0; }
		else done = true;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int lastId;

	static LTDescr Add(Object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
	{
		var tween = new LTDescr { id = ++lastId, target = target, get = get, set = set, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	static LTDescr Single(Object target, Func<float> get, Action<float> set, float to, float time) =>
		Add(target, () => new Vector3(get(), 0, 0), v => set(v.x), new Vector3(to, 0, 0), time);

	public static LTDescr scale(GameObject go, Vector3 to, float time) =>
		Add(go, () => go.transform.localScale, v => go.transform.localScale = v, to, time);

	public static LTDescr move(GameObject go, Vector3 to, float time) =>
		Add(go, () => go.transform.position, v => go.transform.position = v, to, time);

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) =>
		Add(go, () => go.transform.localPosition, v => go.transform.localPosition = v, to, time);

	public static LTDescr moveY(GameObject go, float to, float time) =>
		Single(go, () => go.transform.position.y, y => { var p = go.transform.position; p.y = y; go.transform.position = p; }, to, time);

	public static LTDescr rotate(GameObject go, Vector3 to, float time) =>
		Add(go, () => go.transform.eulerAngles, v => go.transform.eulerAngles = v, to, time);

	public static LTDescr rotateZ(GameObject go, float to, float time) =>
		Single(go, () => go.transform.eulerAngles.z, z => { var e = go.transform.eulerAngles; e.z = z; go.transform.eulerAngles = e; }, to, time);

	/// <summary>Tweens the alpha of the object's Image, or of its Text where it has no Image.</summary>
	public static LTDescr alpha(RectTransform rect, float to, float time)
	{
		Graphic graphic = rect.GetComponent<Image>() ?? (Graphic)rect.GetComponent<Text>();
		return Single(rect, () => graphic.color.a, a => graphic.color.a = a, to, time);
	}

	public static LTDescr textAlpha(RectTransform rect, float to, float time)
	{
		var text = rect.GetComponent<Text>();
		return Single(rect, () => text.color.a, a => text.color.a = a, to, time);
	}

	/// <summary>
	/// callComplete is ignored and the tweens are just dropped; in LeanTween, true runs each
	/// tween's completion callback.
	/// </summary>
	public static void cancelAll(bool callComplete) => tweens.Clear();

	public static void pause(int id)
	{
		foreach (var tween in tweens.Where(t => t.id == id)) tween.paused = true;
	}

	public static void resume(int id)
	{
		foreach (var tween in tweens.Where(t => t.id == id)) tween.paused = false;
	}

	public static bool isTweening(int id) => tweens.Any(t => t.id == id);

	internal static void Update(float dt, float unscaledDt)
	{
		foreach (var tween in tweens.ToList()) if (!tween.paused) tween.Update(tween.unscaled ? unscaledDt : dt);
		tweens.RemoveAll(t => t.done);
	}
}
