using System;
using UnityEngine;
using UnityEngine.UI;

// What the editor does for a scene: makes objects and components and sets what the inspector would.
// Art is a blank placeholder.
public static class Kit
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		if (!active) g.SetActive(false);
		return g;
	}

	public static GameObject At(this GameObject g, float x, float y)
	{
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component
	{
		T c = g.AddComponent<T>();
		if (set != null) set(c);
		return c;
	}

	public static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Obj(name, parent, active).Add<Text>();
		t.text = text;
		return t;
	}

	public static Image Picture(string name, GameObject parent, bool active = true)
	{
		return Obj(name, parent, active).Add<Image>();
	}

	// A button whose onClick runs the handlers in order, as the inspector's list does.
	public static Button Button(string name, GameObject parent, params Action[] handlers)
	{
		Button b = Obj(name, parent).Add<Button>();
		foreach (Action h in handlers) b.onClick.AddListener(() => h());
		return b;
	}

	public static Animator Anim(GameObject g)
	{
		return g.GetComponent<Animator>() ?? g.AddComponent<Animator>();
	}

	public static Animator AnimObj(string name, GameObject parent, bool active = true)
	{
		return Anim(Obj(name, parent, active));
	}

	public static AudioSource Sound(string name, GameObject parent, float seconds = 1f)
	{
		AudioSource s = Obj(name, parent).Add<AudioSource>();
		s.clip = new AudioClip(name, seconds);
		return s;
	}

	public static BoxCollider2D Box(GameObject g, float width, float height, bool trigger = false)
	{
		BoxCollider2D box = g.Add<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	// Takes the tree out of the scene, to serve Instantiate as a prefab asset does.
	public static GameObject Prefab(GameObject root)
	{
		Engine.MakePrefab(root);
		return root;
	}
}
