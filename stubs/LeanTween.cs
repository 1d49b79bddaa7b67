// Small working replacement for the LeanTween tweening library, written from its callers in src/:
// tweens of scale, position, rotation and alpha, delayed calls, easing, ping-pong loops and
// completion callbacks, advanced by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType
{
	notUsed, linear, easeInOutQuad, easeInOutCubic, easeOutQuint,
	easeInElastic, easeOutElastic, easeInOutElastic, easeInOutBounce
}

public class LTDescr
{
	internal GameObject m_Target;
	internal Func<Vector3> m_Get;
	internal Action<Vector3> m_Set;
	internal Vector3 m_From, m_To;
	internal float m_Duration, m_Passed;
	internal LeanTweenType m_Ease = LeanTweenType.linear;
	internal bool m_PingPong;
	internal int m_LoopCount, m_Leg;
	internal Action m_OnComplete;

	public LTDescr setEase(LeanTweenType ease) { m_Ease = ease; return this; }
	public LTDescr setLoopPingPong() { m_PingPong = true; return this; }
	public LTDescr setLoopCount(int count) { m_LoopCount = count; return this; }
	public LTDescr setOnComplete(Action onComplete) { m_OnComplete = onComplete; return this; }

	/// <summary>Advances by dt; returns false once the tween has ended.</summary>
	internal bool Update(float dt)
	{
		m_Passed += dt;
		float t = m_Duration > 0 ? Mathf.Clamp01(m_Passed / m_Duration) : 1f;
		bool back = m_PingPong && m_Leg % 2 == 1;
		m_Set?.Invoke(Vector3.Lerp(m_From, m_To, LeanTween.Ease(m_Ease, back ? 1f - t : t)));
		if (t < 1f) return true;
		m_Leg++;
		// A ping-pong without a count runs for ever; each leg, there or back, is one loop.
		if (m_PingPong && (m_LoopCount <= 0 || m_Leg < m_LoopCount)) {
			m_Passed = 0f;
			return true;
		}
		m_OnComplete?.Invoke();
		return false;
	}
}

public static class LeanTween
{
	static List<LTDescr> s_Tweens = new List<LTDescr>();
	static bool s_Hooked;

	internal static void Reset() => s_Tweens.Clear();

	static void Tick()
	{
		foreach (LTDescr d in s_Tweens.ToList()) {
			if (!s_Tweens.Contains(d)) continue;
			if ((d.m_Target is object && d.m_Target == null) || !d.Update(Time.deltaTime)) s_Tweens.Remove(d);
		}
	}

	static LTDescr Add(GameObject target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
	{
		if (!s_Hooked) { Engine.s_OnFrame += Tick; s_Hooked = true; }
		var d = new LTDescr { m_Target = target, m_Get = get, m_Set = set, m_From = get(), m_To = to, m_Duration = time };
		s_Tweens.Add(d);
		return d;
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
		=> Add(go, () => go.transform.localScale, v => go.transform.localScale = v, to, time);

	public static LTDescr scaleY(GameObject go, float to, float time)
		=> Add(go, () => new Vector3(go.transform.localScale.y, 0, 0), v => go.transform.localScale = new Vector3(go.transform.localScale.x, v.x, go.transform.localScale.z), new Vector3(to, 0, 0), time);

	public static LTDescr move(GameObject go, Vector3 to, float time)
		=> Add(go, () => go.transform.position, v => go.transform.position = v, to, time);

	public static LTDescr moveX(GameObject go, float to, float time)
		=> Add(go, () => new Vector3(go.transform.position.x, 0, 0), v => go.transform.position = new Vector3(v.x, go.transform.position.y, go.transform.position.z), new Vector3(to, 0, 0), time);

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time)
		=> Add(go, () => go.transform.localPosition, v => go.transform.localPosition = v, to, time);

	public static LTDescr moveLocalX(GameObject go, float to, float time)
		=> Add(go, () => new Vector3(go.transform.localPosition.x, 0, 0), v => go.transform.localPosition = new Vector3(v.x, go.transform.localPosition.y, go.transform.localPosition.z), new Vector3(to, 0, 0), time);

	static float Signed(float degrees) => degrees > 180f ? degrees - 360f : degrees;

	public static LTDescr rotateZ(GameObject go, float to, float time)
		=> Add(go, () => new Vector3(Signed(go.transform.localEulerAngles.z), 0, 0), v => {
			Vector3 e = go.transform.localEulerAngles;
			go.transform.localEulerAngles = new Vector3(e.x, e.y, v.x);
		}, new Vector3(to, 0, 0), time);

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time)
		=> Add(go, () => {
			Vector3 e = go.transform.localEulerAngles;
			return new Vector3(Signed(e.x), Signed(e.y), Signed(e.z));
		}, v => go.transform.localEulerAngles = v, to, time);

	/// <summary>Fades a sprite's or a UI graphic's colour.</summary>
	public static LTDescr alpha(GameObject go, float to, float time)
	{
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		UnityEngine.UI.Graphic graphic = go.GetComponent<UnityEngine.UI.Graphic>();
		return Add(go, () => new Vector3(sprite != null ? sprite.color.a : graphic != null ? graphic.color.a : 1f, 0, 0), v => {
			if (sprite != null) sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, v.x);
			if (graphic != null) graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, v.x);
		}, new Vector3(to, 0, 0), time);
	}

	public static LTDescr delayedCall(float delay, Action callback)
		=> Add(null, () => Vector3.zero, null, Vector3.zero, delay).setOnComplete(callback);

	public static void cancel(GameObject go)
	{
		if (go is object) s_Tweens.RemoveAll(d => ReferenceEquals(d.m_Target, go));
	}

	internal static float Ease(LeanTweenType type, float t)
	{
		const float c4 = (float)(2 * Math.PI / 3), c5 = (float)(2 * Math.PI / 4.5);
		switch (type) {
		case LeanTweenType.easeInOutQuad:
			return t < 0.5f ? 2 * t * t : 1 - (float)Math.Pow(-2 * t + 2, 2) / 2;
		case LeanTweenType.easeInOutCubic:
			return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
		case LeanTweenType.easeOutQuint:
			return 1 - (float)Math.Pow(1 - t, 5);
		case LeanTweenType.easeInElastic:
			return t <= 0 || t >= 1 ? t : -(float)(Math.Pow(2, 10 * t - 10) * Math.Sin((t * 10 - 10.75) * c4));
		case LeanTweenType.easeOutElastic:
			return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * c4) + 1);
		case LeanTweenType.easeInOutElastic:
			if (t <= 0 || t >= 1) return t;
			return t < 0.5f
				? -(float)(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * c5)) / 2
				: (float)(Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * c5)) / 2 + 1;
		case LeanTweenType.easeInOutBounce:
			return t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : (1 + BounceOut(2 * t - 1)) / 2;
		default:
			return t;
		}
	}

	static float BounceOut(float t)
	{
		const float n1 = 7.5625f, d1 = 2.75f;
		if (t < 1 / d1) return n1 * t * t;
		if (t < 2 / d1) { t -= 1.5f / d1; return n1 * t * t + 0.75f; }
		if (t < 2.5 / d1) { t -= 2.25f / d1; return n1 * t * t + 0.9375f; }
		t -= 2.625f / d1;
		return n1 * t * t + 0.984375f;
	}
}
