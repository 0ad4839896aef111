// A small working replacement for the LeanTween tween library, written from the game's calls: linear tweens of
// alpha, colour, position, rotation and scale that advance each frame, land exactly on their target and then call
// their completion action once. Only the calls the scripts make are here.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal Func<LTValue> read;
	internal Action<LTValue> write;
	internal LTValue from, to;
	internal float time, passed, delay;
	internal bool started, removed, pingPong, estimatedTime;
	internal Action onComplete;

	public int id { get; internal set; }

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	/// <summary>Runs on unscaled time, so it goes on while Time.timeScale is 0.</summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		estimatedTime = useEstimatedTime;
		return this;
	}

	/// <summary>Goes to the target and back for ever; it never completes.</summary>
	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		return this;
	}
}

/// <summary>Four floats, so one tween type carries a float, a position or a colour.</summary>
internal struct LTValue
{
	public float a, b, c, d;

	public LTValue(float a, float b, float c, float d) { this.a = a; this.b = b; this.c = c; this.d = d; }

	public static LTValue Lerp(LTValue f, LTValue t, float k) =>
		new LTValue(f.a + (t.a - f.a) * k, f.b + (t.b - f.b) * k, f.c + (t.c - f.c) * k, f.d + (t.d - f.d) * k);
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static int nextId;
	static bool paused;

	static LTDescr Add(GameObject go, float time, Func<LTValue> read, Action<LTValue> write, LTValue to)
	{
		LTDescr d = new LTDescr { id = ++nextId, target = go, time = time, read = read, write = write, to = to };
		tweens.Add(d);
		return d;
	}

	static LTValue V(Vector3 v) => new LTValue(v.x, v.y, v.z, 0);
	static Vector3 V3(LTValue v) => new Vector3(v.a, v.b, v.c);
	static LTValue V(Color c) => new LTValue(c.r, c.g, c.b, c.a);
	static Color C(LTValue v) => new Color(v.a, v.b, v.c, v.d);

	// A sprite's colour when the object has a SpriteRenderer, else its renderer's material colour.
	static LTDescr Colour(GameObject go, float time, Func<Color, Color> target)
	{
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		Renderer r = go.GetComponent<Renderer>();
		Func<Color> get = () => sr != null ? sr.color : r != null ? r.material.color : Color.white;
		Action<Color> set = c =>
		{
			if (sr != null) sr.color = c;
			else if (r != null) r.material.color = c;
		};
		return Add(go, time, () => V(get()), v => set(C(v)), V(target(get())));
	}

	public static LTDescr alpha(GameObject go, float to, float time)
	{
		LTDescr d = Colour(go, time, c => new Color(c.r, c.g, c.b, to));
		// Only the alpha moves; the colour channels follow whatever is set meanwhile.
		Action<LTValue> write = d.write;
		d.write = v => { LTValue now = d.read(); write(new LTValue(now.a, now.b, now.c, v.d)); };
		return d;
	}

	public static LTDescr color(GameObject go, Color to, float time) => Colour(go, time, c => to);

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) =>
		Add(go, time, () => V(go.transform.localPosition), v => go.transform.localPosition = V3(v), V(to));

	// One coordinate moves; the others follow whatever is set meanwhile.
	static LTDescr Float(GameObject go, float to, float time, Func<float> get, Action<float> set) =>
		Add(go, time, () => new LTValue(get(), 0, 0, 0), v => set(v.a), new LTValue(to, 0, 0, 0));

	public static LTDescr moveLocalX(GameObject go, float to, float time) =>
		Float(go, to, time, () => go.transform.localPosition.x, x =>
			go.transform.localPosition = new Vector3(x, go.transform.localPosition.y, go.transform.localPosition.z));

	public static LTDescr moveLocalY(GameObject go, float to, float time) =>
		Float(go, to, time, () => go.transform.localPosition.y, y =>
			go.transform.localPosition = new Vector3(go.transform.localPosition.x, y, go.transform.localPosition.z));

	public static LTDescr moveX(GameObject go, float to, float time) =>
		Float(go, to, time, () => go.transform.position.x, x =>
			go.transform.position = new Vector3(x, go.transform.position.y, go.transform.position.z));

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) =>
		Add(go, time, () => V(go.transform.localEulerAngles), v => go.transform.localEulerAngles = V3(v), V(to));

	public static LTDescr scale(GameObject go, Vector3 to, float time) =>
		Add(go, time, () => V(go.transform.localScale), v => go.transform.localScale = V3(v), V(to));

	/// <summary>Drops the object's tweens without calling their completion actions.</summary>
	public static void cancel(GameObject go)
	{
		foreach (LTDescr d in tweens.Where(t => t.target == go).ToList())
		{
			d.removed = true;
			tweens.Remove(d);
		}
	}

	public static LTDescr descr(int id) => tweens.FirstOrDefault(t => t.id == id);

	public static void pauseAll() => paused = true;

	public static void resumeAll() => paused = false;

	internal static void Clear()
	{
		tweens.Clear();
		paused = false;
	}

	internal static void Update(float deltaTime, float unscaledDeltaTime)
	{
		if (paused)
		{
			return;
		}
		foreach (LTDescr d in tweens.ToList())
		{
			if (d.removed)
			{
				continue;
			}
			if (d.target == null)
			{
				tweens.Remove(d);
				continue;
			}
			float dt = d.estimatedTime ? unscaledDeltaTime : deltaTime;
			if (d.delay > 0f)
			{
				d.delay -= dt;
				if (d.delay > 0f)
				{
					continue;
				}
				dt = -d.delay;
			}
			if (!d.started)
			{
				d.started = true;
				d.from = d.read();
			}
			d.passed += dt;
			if (d.pingPong)
			{
				float cycle = d.time <= 0f ? 0f : d.passed / d.time % 2f;
				d.write(LTValue.Lerp(d.from, d.to, cycle <= 1f ? cycle : 2f - cycle));
				continue;
			}
			if (d.passed + 1e-4f < d.time)
			{
				d.write(LTValue.Lerp(d.from, d.to, d.passed / d.time));
				continue;
			}
			d.write(d.to);
			d.removed = true;
			tweens.Remove(d);
			d.onComplete?.Invoke();
		}
	}
}
