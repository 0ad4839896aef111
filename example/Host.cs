// The host's part: what a Unity scene and its engine would do for the game's scripts. It builds objects in code,
// wires their public fields as the scene file would, and sends the messages the engine's physics and input send.
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	/// <summary>Forgets the last run: the engine's state and the game's static reset events.</summary>
	public static void Clear()
	{
		Engine.Clear();
		FadeFilter.Clear();
		SRDebugger.Internal.BugReportScreenshotUtil.ScreenshotData = null;
	}

	public static GameObject New(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		if (tag != null)
		{
			go.tag = tag;
		}
		return go;
	}

	public static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component, new() =>
		New(name, parent, tag).AddComponent<T>();

	/// <summary>An object with a sprite, at the given alpha.</summary>
	public static GameObject Sprite(string name, GameObject parent = null, float alpha = 1f)
	{
		GameObject go = New(name, parent);
		go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return go;
	}

	/// <summary>A HUD button: sprite, collider, animator and the button script, with its tagged child collider.</summary>
	public static T Button<T>(string name, GameObject parent, string childTag) where T : UIBaseClass, new()
	{
		GameObject go = Sprite(name, parent);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Animator>();
		New(childTag, go, childTag).AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	/// <summary>A camera rig: the main camera under it at 16:9's size, the cinematic bars off screen.</summary>
	public static T Rig<T>() where T : CameraAnimation, new()
	{
		T rig = Add<T>("CameraRig");
		rig.MainCamera = Add<Camera>("MainCamera", rig.gameObject);
		rig.MainCamera.orthographicSize = 13.45f;
		rig.TopBar = New("TopBar", rig.MainCamera.gameObject);
		rig.TopBar.transform.localPosition = new Vector3(0, 16, 0);
		rig.BtmBar = New("BtmBar", rig.MainCamera.gameObject);
		rig.BtmBar.transform.localPosition = new Vector3(0, -16, 0);
		return rig;
	}

	public static AudioSource[] Sources(int count, GameObject parent)
	{
		List<AudioSource> list = new List<AudioSource>();
		for (int i = 0; i < count; i++)
		{
			list.Add(Add<AudioSource>("SFX" + i, parent));
		}
		return list.ToArray();
	}

	/// <summary>The physics engine's message: other's collider entered the trigger.</summary>
	public static void Enter(GameObject trigger, GameObject other) =>
		trigger.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

	public static void Exit(GameObject trigger, GameObject other) =>
		trigger.SendMessage("OnTriggerExit", other.GetComponent<Collider>());

	public static void Stay(GameObject trigger, GameObject other) =>
		trigger.SendMessage("OnTriggerStay", other.GetComponent<Collider>());

	/// <summary>
	/// Runs frames until other has walked as far as the trigger's x, then sends the trigger message, as the
	/// physics engine would when they meet.
	/// </summary>
	public static void Reach(GameObject trigger, GameObject other, float maxSeconds = 30f)
	{
		for (int i = 0; i < maxSeconds * 30; i++)
		{
			float before = Mathf.Abs(trigger.transform.position.x - other.transform.position.x);
			Engine.Step(1f / 30f);
			float after = Mathf.Abs(trigger.transform.position.x - other.transform.position.x);
			if (after < 0.1f || after > before)
			{
				Enter(trigger, other);
				return;
			}
		}
		throw new System.Exception(other.name + " never reached " + trigger.name);
	}

	/// <summary>Press and release without moving the pointer; a button whose collider is off gets nothing.</summary>
	public static void Tap(Component button)
	{
		if (!button.GetComponent<Collider>().enabled)
		{
			return;
		}
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnMouseUp");
	}

	/// <summary>Press, move the pointer to each screen point in turn, and release.</summary>
	public static void Drag(Component button, params Vector3[] points)
	{
		if (!button.GetComponent<Collider>().enabled)
		{
			return;
		}
		button.SendMessage("OnMouseDown");
		foreach (Vector3 p in points)
		{
			Input.mousePosition = p;
			button.SendMessage("OnMouseDrag");
		}
		button.SendMessage("OnMouseUp");
	}
}
