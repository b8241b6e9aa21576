// Stand-in for the iTween tweening plug-in: each tween is an iTween component on its object that moves the value linearly on the engine's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// Ease names are accepted and ignored: every tween is linear.
	public enum EaseType { linear, easeOutBack, easeInOutBack, easeOutCirc, easeInBounce }
	public enum LoopType { pingPong }

	enum Kind { Move, MoveBy, Scale, Rotate, Fade, PunchScale, PunchRotation, Value }
	sealed class Tint { public Component target; public float start, end; }

	Kind kind;
	bool local, unscaled, pingPong, begun, stopped;
	float time, delay, elapsed;
	float?[] axes;
	Vector3? whole;
	float? alpha;
	Vector3 start, end;
	Quaternion baseRotation;
	List<Tint> tints;
	float valueFrom, valueTo, current;
	string onupdate, oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		// This stub silently drops an odd last entry and skips null keys. The real iTween.Hash
		// logs an error and returns null for an odd count, and Hashtable throws on a null key.
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] != null) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, "position"); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.MoveBy, "position"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, "position").JumpFrom(); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, "scale"); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, "scale").JumpFrom(); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, null); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchScale, null); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.PunchRotation, null); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, null); }
	// Sets the alpha at once and fades each part back to the alpha it had.
	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, args, Kind.Fade, null);
		t.tints = new List<Tint>();
		Collect(target, t.tints);
		foreach (Tint tint in t.tints)
		{
			tint.end = Alpha(tint.target);
			if (t.alpha.HasValue) SetAlpha(tint.target, t.alpha.Value);
		}
	}
	// Sends onupdate with the current value on every tick.
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, args, Kind.Value, null);
		t.valueFrom = t.current = Num(args, "from") ?? 0;
		t.valueTo = Num(args, "to") ?? 0;
	}
	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.End();
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind, string vectorKey)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.local = Flag(args, "islocal");
		t.unscaled = Flag(args, "ignoretimescale");
		// A speed argument is not read in this stub, so only time sets the duration. The real
		// iTween derives the duration from speed when it is given.
		t.time = Num(args, "time") ?? 1;
		t.delay = Num(args, "delay") ?? 0;
		object loop = Arg(args, "looptype");
		t.pingPong = loop != null && string.Equals(loop.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		t.axes = new[] { Num(args, "x"), Num(args, "y"), Num(args, "z") };
		if (vectorKey != null && Arg(args, vectorKey) is Vector3 v) t.whole = v;
		t.alpha = Num(args, "alpha") ?? Num(args, "a");
		// Callback targets and parameters, such as oncompletetarget and oncompleteparams, are
		// ignored in this stub. Messages always go to the tweened object, with no argument except
		// ValueTo's value.
		t.onupdate = Arg(args, "onupdate") as string;
		t.oncomplete = Arg(args, "oncomplete") as string;
		return t;
	}

	// Keys are matched ignoring case; keys that are not strings are ignored.
	static object Arg(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (e.Key is string s && string.Equals(s, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}
	static float? Num(Hashtable args, string key)
	{
		object v = Arg(args, key);
		return v == null ? (float?)null : Convert.ToSingle(v, CultureInfo.InvariantCulture);
	}
	static bool Flag(Hashtable args, string key)
	{
		object v = Arg(args, key);
		return v != null && Convert.ToBoolean(v, CultureInfo.InvariantCulture);
	}

	// The whole vector given, else the current one with the given axes replaced.
	Vector3 Aim(Vector3 from)
	{
		if (whole.HasValue) return whole.Value;
		return new Vector3(axes[0] ?? from.x, axes[1] ?? from.y, axes[2] ?? from.z);
	}
	Vector3 Amount() { return whole ?? new Vector3(axes[0] ?? 0, axes[1] ?? 0, axes[2] ?? 0); }

	Vector3 Current
	{
		get
		{
			if (kind == Kind.Scale) return transform.localScale;
			if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
			return local ? transform.localPosition : transform.position;
		}
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (kind == Kind.Rotate) { if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; }
			else if (local) transform.localPosition = value;
			else transform.position = value;
		}
	}

	// From variants: jump to the given value now and tween back to where it was.
	void JumpFrom()
	{
		Vector3 here = Current;
		Current = Aim(here);
		whole = here;
	}

	void Begin()
	{
		begun = true;
		foreach (iTween other in gameObject.GetComponents<iTween>())
		{
			if (other == this || !other.begun || other.stopped || other.kind != kind || kind == Kind.Value) continue;
			// A punch over a running punch shakes around the same rest value.
			if (kind == Kind.PunchScale) transform.localScale = other.start;
			if (kind == Kind.PunchRotation) transform.localRotation = other.baseRotation;
			other.End();
		}
		switch (kind)
		{
			case Kind.Move:
			case Kind.Scale:
				start = Current;
				end = Aim(start);
				break;
			case Kind.MoveBy:
				start = Current;
				end = start + Amount();
				break;
			case Kind.Rotate:
				start = Current;
				Vector3 aim = Aim(start);
				end = start + new Vector3(Turn(start.x, aim.x), Turn(start.y, aim.y), Turn(start.z, aim.z));
				break;
			case Kind.PunchScale:
				start = transform.localScale;
				end = Amount();
				break;
			case Kind.PunchRotation:
				baseRotation = transform.localRotation;
				end = Amount();
				break;
			case Kind.Fade:
				if (tints == null)
				{
					tints = new List<Tint>();
					Collect(gameObject, tints);
					foreach (Tint tint in tints) tint.end = alpha ?? Alpha(tint.target);
				}
				foreach (Tint tint in tints) tint.start = Alpha(tint.target);
				break;
		}
	}
	// The shorter way round from one angle to another.
	static float Turn(float from, float to)
	{
		float d = (to - from) % 360;
		if (d > 180) d -= 360;
		if (d < -180) d += 360;
		return d;
	}

	void Update()
	{
		if (stopped) return;
		elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) Begin();
		float run = elapsed - delay, p = 1;
		bool done = !pingPong;
		if (time > 0 && pingPong)
		{
			float cycles = run / time;
			int n = (int)Math.Floor(cycles);
			p = n % 2 == 0 ? cycles - n : 1 - (cycles - n);
		}
		else if (time > 0)
		{
			p = Mathf.Clamp01(run / time);
			done = p >= 1;
		}
		Apply(p);
		if (onupdate != null)
		{
			if (kind == Kind.Value) gameObject.SendMessage(onupdate, current);
			else gameObject.SendMessage(onupdate);
		}
		if (done)
		{
			End();
			if (oncomplete != null) gameObject.SendMessage(oncomplete);
		}
	}

	void Apply(float p)
	{
		switch (kind)
		{
			case Kind.Move:
			case Kind.MoveBy:
			case Kind.Scale:
			case Kind.Rotate:
				Current = p >= 1 ? end : start + (end - start) * p;
				break;
			case Kind.PunchScale:
				transform.localScale = start + end * Shake(p);
				break;
			case Kind.PunchRotation:
				transform.localRotation = p >= 1 ? baseRotation : baseRotation * Quaternion.Euler(end * Shake(p));
				break;
			case Kind.Fade:
				foreach (Tint tint in tints) SetAlpha(tint.target, Mathf.Lerp(tint.start, tint.end, p));
				break;
			case Kind.Value:
				current = Mathf.Lerp(valueFrom, valueTo, p);
				break;
		}
	}
	// Two dying swings that end at rest.
	static float Shake(float p) { return p >= 1 ? 0 : (float)Math.Sin(p * Math.PI * 4) * (1 - p); }

	void End()
	{
		stopped = true;
		Destroy(this);
	}

	// The object's and its children's colours: GUITexture, UI Image/Text, GUIText, renderer material.
	static void Collect(GameObject go, List<Tint> into)
	{
		foreach (Component c in new Component[] { go.GetComponent<GUITexture>(), go.GetComponent<UnityEngine.UI.Graphic>(), go.GetComponent<GUIText>(), go.GetComponent<Renderer>() })
			if (c != null) into.Add(new Tint { target = c });
		foreach (Transform child in go.transform) Collect(child.gameObject, into);
	}
	static float Alpha(Component c)
	{
		if (c is GUITexture gt) return gt.color.a;
		if (c is UnityEngine.UI.Graphic g) return g.color.a;
		if (c is GUIText t) return t.color.a;
		return ((Renderer)c).material.color.a;
	}
	static void SetAlpha(Component c, float a)
	{
		if (c is GUITexture gt) { Color k = gt.color; k.a = a; gt.color = k; }
		else if (c is UnityEngine.UI.Graphic g) { Color k = g.color; k.a = a; g.color = k; }
		else if (c is GUIText t) { Color k = t.color; k.a = a; t.color = k; }
		else { Renderer r = (Renderer)c; Color k = r.material.color; k.a = a; r.material.color = k; }
	}
}
