// Stand-in for the UnityEngine API (not the engine): the frame loop that the host's part drives. There is no
// renderer, no physics engine and no scene file: the host builds the objects, sends the trigger and mouse messages,
// and calls Engine.Step for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double at)> pendingDestroys = new List<(Object, double)>();
		static int frame;

		/// <summary>Forgets every object, coroutine, tween, preference and clock, for a new run.</summary>
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			pendingDestroys.Clear();
			frame = 0;
			Time.Reset();
			PlayerPrefs.DeleteAll();
			LeanTween.Clear();
			Random.Source = new System.Random(1);
			Input.mousePosition = Vector3.zero;
			Application.targetFrameRate = -1;
			SceneManagement.SceneManager.Reset();
		}

		/// <summary>
		/// Runs one frame of the given length: Start for new behaviours, Update, coroutines, tweens, then
		/// end-of-frame coroutines and delayed destroys.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Time.Advance(seconds);
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.started && Runs(b))
				{
					Call(b, "Update", null, false);
				}
			}
			// LateUpdate and FixedUpdate are never called in this stub, unlike Unity, which calls
			// LateUpdate every frame and FixedUpdate on its physics steps.
			ResumeCoroutines(false);
			LeanTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
			ResumeCoroutines(true);
			foreach (var d in pendingDestroys.Where(p => p.at <= Time.timeAsDouble + 1e-6).ToList())
			{
				pendingDestroys.Remove(d);
				d.obj.DestroyNow();
			}
		}

		/// <summary>Runs frames of frameSeconds until the given time has passed.</summary>
		public static void Run(float seconds, float frameSeconds = 1f / 30f)
		{
			int n = (int)Math.Round(seconds / frameSeconds);
			for (int i = 0; i < n; i++)
			{
				Step(frameSeconds);
			}
		}

		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours() =>
			objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();

		internal static void Register(GameObject o) => objects.Add(o);

		internal static void Unregister(GameObject o) => objects.Remove(o);

		internal static GameObject Find(Func<GameObject, bool> match) =>
			objects.FirstOrDefault(o => o.activeInHierarchy && match(o));

		internal static void DestroyLater(Object obj, float t) => pendingDestroys.Add((obj, Time.timeAsDouble + t));

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken)
			{
				b.awoken = true;
				// OnEnable is never called in this stub, unlike Unity, which calls it right after
				// Awake on an active, enabled behaviour.
				Call(b, "Awake", null, false);
			}
		}

		static IEnumerable<GameObject> Tree(GameObject o) =>
			new[] { o }.Concat(o.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		internal static void Activated(GameObject o)
		{
			foreach (GameObject g in Tree(o).Where(g => g.activeInHierarchy).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					Awake(c);
				}
			}
		}

		// Coroutines stop when their object leaves the active hierarchy, as in the engine.
		internal static void Deactivated(GameObject o)
		{
			foreach (GameObject g in Tree(o).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					StopCoroutines(c);
				}
			}
		}

		internal static void Send(GameObject target, string methodName, object value, bool hasValue)
		{
			if (!target.activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component c in target.components.ToList())
			{
				received |= Call(c, methodName, value, hasValue);
			}
			if (!received)
			{
				// A message with no receiver is only a warning here, while Unity's SendMessage by
				// default logs it as an error.
				Debug.LogWarning("SendMessage " + methodName + " has no receiver on " + target.name);
			}
		}

		static MethodInfo Method(Type type, string name, int parameters)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters)
					{
						return m;
					}
				}
			}
			return null;
		}

		/// <summary>Calls a method by name on one component; a returned IEnumerator runs as a coroutine.</summary>
		static bool Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = hasValue ? Method(c.GetType(), name, 1) ?? Method(c.GetType(), name, 0) : Method(c.GetType(), name, 0);
			if (m == null)
			{
				return false;
			}
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine && c is MonoBehaviour b)
			{
				b.StartCoroutine(routine);
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner).ToList())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.frameYielded == frame && !(endOfFrame && co.wait is WaitForEndOfFrame))
				{
					continue;
				}
				bool ready = co.wait switch
				{
					WaitForEndOfFrame _ => endOfFrame,
					double at => !endOfFrame && Time.timeAsDouble + 1e-6 >= at,
					Coroutine other => !endOfFrame && other.done,
					_ => !endOfFrame,
				};
				if (ready)
				{
					Advance(co);
				}
			}
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch
				{
					co.done = true;
					coroutines.Remove(co);
					// An exception inside a coroutine reaches the caller of Step here, while Unity
					// logs it and ends only that coroutine.
					throw;
				}
				if (co.done)
				{
					return;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.wait = y is WaitForSeconds w ? Time.timeAsDouble + w.seconds : y;
				co.frameYielded = frame;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}
	}
}
