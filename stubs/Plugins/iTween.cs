// Stand-in for the tween library the scripts call. Each tween is an iTween component on its target:
// after "delay" seconds it moves, scales, rotates, shakes or counts a value for "time" seconds (scaled
// time), ends exactly on its target values, sends its callbacks and removes itself. A move, scale or
// rotate tween that starts takes over from one of the same kind still running on the object. Every
// ease type but linear shares one ease-out curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeInExpo, easeInBack, easeInBounce, easeInOutExpo, easeOutBack, easeOutBounce, easeOutElastic, easeOutExpo }
	public enum LoopType { none, pingPong }

	const float Eps = 1e-4f;

	string kind;
	Hashtable args;
	bool local, linear, pingPong, started, stopped;
	float delay, time, elapsed;
	Vector3 from, to;
	Vector3? given;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", null); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", null); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", null); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", null); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", null); }

	// The From tweens jump to the given values at once, then tween back to where the object was.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.localScale;
		target.transform.localScale = Axes(args, original);
		Launch(target, args, "scale", original);
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 original = isLocal ? target.transform.localEulerAngles : target.transform.eulerAngles;
		if (isLocal) target.transform.localEulerAngles = Axes(args, original);
		else target.transform.eulerAngles = Axes(args, original);
		Launch(target, args, "rotate", original);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.Kill();
	}

	static void Launch(GameObject target, Hashtable args, string kind, Vector3? given)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.given = given;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.delay = Number(args, "delay", 0f);
		tween.time = Number(args, "time", 1f);
		tween.linear = args.ContainsKey("easetype") && (EaseType)args["easetype"] == EaseType.linear;
		tween.pingPong = args.ContainsKey("looptype") && (LoopType)args["looptype"] == LoopType.pingPong;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	// The "x", "y" and "z" values the caller gave, the others taken from current.
	static Vector3 Axes(Hashtable args, Vector3 current)
	{
		return new Vector3(Number(args, "x", current.x), Number(args, "y", current.y), Number(args, "z", current.z));
	}

	void Kill()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped) return;
		elapsed += Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay - Eps) return;
			Begin();
		}
		bool done = elapsed >= delay + time - Eps;
		float t = done || time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
		Apply(linear ? t : 1f - (1f - t) * (1f - t), done);
		if (!done) return;
		if (pingPong)
		{
			Vector3 swap = from; from = to; to = swap;
			elapsed = delay;
			return;
		}
		Kill();
		if (args.ContainsKey("oncomplete"))
		{
			GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			receiver.SendMessage((string)args["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	void Begin()
	{
		started = true;
		if (kind != "value")
			foreach (iTween other in GetComponents<iTween>())
				if (other != this && other.started && !other.stopped && other.kind == kind)
					other.Kill();
		if (kind == "value")
		{
			from = new Vector3(Number(args, "from", 0f), 0f, 0f);
			to = new Vector3(Number(args, "to", 0f), 0f, 0f);
			return;
		}
		from = Current();
		to = kind == "shake" ? Axes(args, Vector3.zero) : given ?? Axes(args, from);
	}

	Vector3 Current()
	{
		if (kind == "scale") return transform.localScale;
		if (kind == "rotate") return local ? transform.localEulerAngles : transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Apply(float e, bool done)
	{
		Vector3 v = done ? to : from + (to - from) * e;
		switch (kind)
		{
			case "value":
				if (args.ContainsKey("onupdate"))
					SendMessage((string)args["onupdate"], v.x, SendMessageOptions.DontRequireReceiver);
				return;
			case "scale":
				transform.localScale = v;
				return;
			case "rotate":
				// Each angle turns the short way round.
				if (!done)
					v = new Vector3(Turn(from.x, to.x, e), Turn(from.y, to.y, e), Turn(from.z, to.z, e));
				if (local) transform.localEulerAngles = v;
				else transform.eulerAngles = v;
				return;
			case "shake":
				// Random offsets up to the given amounts, fading out; back in place at the end.
				v = from;
				if (!done)
					v += new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * (1f - e);
				break;
		}
		if (local) transform.localPosition = v;
		else transform.position = v;
	}

	static float Turn(float a, float b, float e)
	{
		return a + (Mathf.Repeat(b - a + 180f, 360f) - 180f) * e;
	}
}
