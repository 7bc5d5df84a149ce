// Stands in for LeanTween (tweening library): the tweens that the scripts start, run over frame time by
// a hidden runner object, with the eases that they name and their completion callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Only the eases that the scripts name are listed; LeanTween itself defines many more, such as the
/// bounce, elastic and back eases.
/// </summary>
public enum LeanTweenType
{
	notUsed, linear, clamp, animationCurve,
	easeInQuad, easeOutQuad, easeInQuart, easeInOutQuart, easeInOutQuint,
	easeInOutCubic, easeInOutSine, easeOutCirc, easeInOutCirc,
}

public class LTDescr
{
	internal enum Kind { Move, MoveLocal, RotateLocal, Alpha }

	internal GameObject obj;
	internal Kind kind;
	internal Vector3 from, to;
	internal bool[] axes = { true, true, true };
	internal float time, passed;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal Action onComplete;

	public LTDescr setEase (LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setEaseOutQuad () { return setEase(LeanTweenType.easeOutQuad); }
	public LTDescr setEaseOutCirc () { return setEase(LeanTweenType.easeOutCirc); }
	public LTDescr setEaseInOutCubic () { return setEase(LeanTweenType.easeInOutCubic); }
	public LTDescr setOnComplete (Action onComplete) { this.onComplete = onComplete; return this; }

	/// <summary>Advances the tween; true once it has ended.</summary>
	internal bool Step (float delta) {
		if (obj == null) return true;   // destroyed: dropped without completion
		passed += delta;
		float t = time <= 0 ? 1 : Math.Min(1f, passed / time);
		Vector3 v = from + (to - from) * Ease(ease, t);
		Transform tr = obj.transform;
		switch (kind) {
		case Kind.Move: tr.position = Pick(tr.position, v); break;
		case Kind.MoveLocal: tr.localPosition = Pick(tr.localPosition, v); break;
		case Kind.RotateLocal: tr.localEulerAngles = v; break;
		case Kind.Alpha: break;   // nothing is drawn headless: the fade only takes its time
		}
		if (t < 1) return false;
		if (onComplete != null) onComplete();
		return true;
	}

	Vector3 Pick (Vector3 current, Vector3 v) {
		return new Vector3(axes[0] ? v.x : current.x, axes[1] ? v.y : current.y, axes[2] ? v.z : current.z);
	}

	static float Ease (LeanTweenType e, float t) {
		switch (e) {
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeOutQuad: return t * (2 - t);
		case LeanTweenType.easeInQuart: return t * t * t * t;
		case LeanTweenType.easeInOutQuart: return t < 0.5f ? 8 * t * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 4) / 2;
		case LeanTweenType.easeInOutQuint: return t < 0.5f ? 16 * t * t * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 5) / 2;
		case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
		case LeanTweenType.easeInOutSine: return -((float)Math.Cos(Math.PI * t) - 1) / 2;
		case LeanTweenType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
		case LeanTweenType.easeInOutCirc:
			return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - (-2 * t + 2) * (-2 * t + 2)) + 1) / 2;
		default: return t;   // linear, clamp, animationCurve (no curve is given)
		}
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add (GameObject obj, LTDescr.Kind kind, Vector3 from, Vector3 to, float time) {
		if (runner == null) {
			GameObject go = new GameObject("~LeanTween");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<LeanTween>();
		}
		LTDescr d = new LTDescr { obj = obj, kind = kind, from = from, to = to, time = time };
		runner.tweens.Add(d);
		return d;
	}

	void Update () {
		float delta = Time.deltaTime;
		// Completions may start new tweens; those begin with the next frame.
		foreach (LTDescr d in tweens.ToArray())
			if (d.Step(delta)) tweens.Remove(d);
	}

	public static LTDescr move (GameObject obj, Vector3 to, float time) {
		return Add(obj, LTDescr.Kind.Move, obj.transform.position, to, time);
	}
	public static LTDescr moveX (GameObject obj, float to, float time) {
		return Axis(Add(obj, LTDescr.Kind.Move, obj.transform.position, new Vector3(to, 0, 0), time), 0);
	}
	public static LTDescr moveY (GameObject obj, float to, float time) {
		return Axis(Add(obj, LTDescr.Kind.Move, obj.transform.position, new Vector3(0, to, 0), time), 1);
	}
	public static LTDescr moveLocal (GameObject obj, Vector3 to, float time) {
		return Add(obj, LTDescr.Kind.MoveLocal, obj.transform.localPosition, to, time);
	}
	public static LTDescr moveLocalX (GameObject obj, float to, float time) {
		return Axis(Add(obj, LTDescr.Kind.MoveLocal, obj.transform.localPosition, new Vector3(to, 0, 0), time), 0);
	}
	public static LTDescr rotateLocal (GameObject obj, Vector3 to, float time) {
		return Add(obj, LTDescr.Kind.RotateLocal, obj.transform.localEulerAngles, to, time);
	}
	public static LTDescr alpha (GameObject obj, float to, float time) {
		// The fade always starts from a fixed 1 rather than from the object's current alpha, as
		// LeanTween does; since Step changes nothing for it, only its length and completion
		// callback have any effect.
		return Add(obj, LTDescr.Kind.Alpha, new Vector3(1, 1, 1), new Vector3(to, to, to), time);
	}

	static LTDescr Axis (LTDescr d, int axis) {
		for (int i = 0; i < 3; i++) d.axes[i] = i == axis;
		// The other axes of 'to' keep the start values so only the named axis moves.
		d.to = new Vector3(axis == 0 ? d.to.x : d.from.x, axis == 1 ? d.to.y : d.from.y, d.from.z);
		return d;
	}
}
