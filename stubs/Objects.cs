// Stand-in for the UnityEngine API (not the engine): objects, components, behaviours and the transform
// hierarchy, with only the members that the game's scripts and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get => _name; set => _name = value; }

		public static void Destroy(Object obj) => Destroy(obj, 0f);

		/// <summary>Destroys now, or after t seconds of scaled time.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
			{
				return;
			}
			if (t > 0f)
			{
				Engine.DestroyLater(obj, t);
			}
			else
			{
				// A t of zero or less destroys at once here, so the object already compares equal
				// to null on the next line. Unity defers such a Destroy until after the current
				// Update loop.
				obj.DestroyNow();
			}
		}

		internal virtual void DestroyNow() => destroyed = true;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed;
			bool bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => o != null;
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf_ = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (activeSelf_ == value)
			{
				return;
			}
			bool was = activeInHierarchy;
			activeSelf_ = value;
			if (was && !activeInHierarchy)
			{
				Engine.Deactivated(this);
			}
			else if (!was && activeInHierarchy)
			{
				Engine.Activated(this);
			}
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed)
				{
					return t;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>()
		{
			T own = GetComponent<T>();
			if (own != null)
			{
				return own;
			}
			foreach (Transform child in transform.children)
			{
				if (child.gameObject.activeSelf)
				{
					T found = child.gameObject.GetComponentInChildren<T>();
					if (found != null)
					{
						return found;
					}
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain transform.
				t.CopyFrom(transform);
				components[components.IndexOf(transform)] = t;
				transform = t;
			}
			else
			{
				components.Add(c);
			}
			c.Attach(this);
			if (activeInHierarchy)
			{
				Engine.Awake(c);
			}
			return c;
		}

		/// <summary>
		/// Calls the method of that name, whatever its access, on every component of this object.
		/// </summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);

		/// <summary>
		/// A name containing '/' is not read as a hierarchy path here, unlike Unity's Find.
		/// </summary>
		public static GameObject Find(string name) => Engine.Find(o => o.name == name);

		/// <summary>
		/// A tag that is not defined in the project gives null in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Find(o => o.tag == tag);

		/// <summary>
		/// No OnDisable or OnDestroy message is sent to the destroyed behaviours here, unlike
		/// Unity, which calls both.
		/// </summary>
		internal override void DestroyNow()
		{
			if (destroyed)
			{
				return;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.DestroyNow();
			}
			Engine.Deactivated(this);
			if (transform.parent != null)
			{
				transform.parent.children.Remove(transform);
			}
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			destroyed = true;
			Engine.Unregister(this);
		}
	}

	public class Component : Object
	{
		GameObject owner;

		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public string tag { get => owner.tag; set => owner.tag = value; }
		public override string name { get => owner.name; set => owner.name = value; }

		internal void Attach(GameObject go) => owner = go;

		public T GetComponent<T>() => owner.GetComponent<T>();
		public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
		public void SendMessage(string methodName) => owner.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);

		internal override void DestroyNow()
		{
			if (owner != null && !(this is Transform))
			{
				owner.components.Remove(this);
				Engine.StopCoroutines(this);
			}
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs to the first yield now, then resumes each frame as the yielded value says.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void StopAllCoroutines() => Engine.StopCoroutines(this);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parent_;
		Quaternion localRotation_ = Quaternion.identity;
		Vector3 localEuler_;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t)
		{
			localPosition = t.localPosition;
			localScale = t.localScale;
			localRotation_ = t.localRotation_;
			localEuler_ = t.localEuler_;
		}

		public Transform parent
		{
			get => parent_;
			set
			{
				// The world pose is kept, as the engine's parent setter does.
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				if (parent_ != null)
				{
					parent_.children.Remove(this);
				}
				bool was = gameObject.activeInHierarchy;
				parent_ = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				if (was && !gameObject.activeInHierarchy)
				{
					Engine.Deactivated(gameObject);
				}
				else if (!was && gameObject.activeInHierarchy)
				{
					Engine.Activated(gameObject);
				}
			}
		}

		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		public Vector3 lossyScale => parent_ == null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 r = localPosition + localRotation_ * Vector3.Scale(localScale, p);
			return parent_ == null ? r : parent_.TransformPoint(r);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parent_ != null)
			{
				p = parent_.InverseTransformPoint(p);
			}
			p = Quaternion.Inverse(localRotation_) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		public Vector3 position
		{
			get => parent_ == null ? localPosition : parent_.TransformPoint(localPosition);
			set => localPosition = parent_ == null ? value : parent_.InverseTransformPoint(value);
		}

		public Quaternion localRotation
		{
			get => localRotation_;
			set
			{
				localRotation_ = value.normalized;
				localEuler_ = localRotation_.eulerAngles;
			}
		}

		public Quaternion rotation
		{
			get => parent_ == null ? localRotation_ : parent_.rotation * localRotation_;
			set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value.normalized;
		}

		// The angles last set are read back as set, so a stored pose returns unchanged.
		public Vector3 localEulerAngles
		{
			get => localEuler_;
			set
			{
				localEuler_ = value;
				localRotation_ = Quaternion.Euler(value);
			}
		}

		public Vector3 eulerAngles
		{
			get => parent_ == null ? localEuler_ : rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	/// <summary>
	/// Has none of Unity's anchor, pivot or size members, only a plain Transform's pose.
	/// </summary>
	public class RectTransform : Transform
	{
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frameYielded;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
