/*
 * Drives the game from text commands. Start resets the engine, player prefs and the quit flag,
 * registers the scenes and opens one. Execute then reads one line at a time. Commands that act on
 * the UI find an active component through Find and Path, and make the change inside Send, so a
 * handler that throws prints an error and the script goes on. Output goes to the console, and
 * lines that start with "??" mark commands that failed.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part of the engine: it starts a scene and plays a player's typed commands.
public static class Shell
{
	static TextWriter Out { get { return Console.Out; } }

	// Starts the player afresh on the scene named, or on build index 0.
	public static void Start(string scene = null)
	{
		Engine.Reset();
		PlayerPrefs.Reload();
		Application.quitRequested = false;
		Scenes.Register();
		if (string.IsNullOrEmpty(scene)) SceneManager.Open(0); else SceneManager.Open(scene);
	}

	public static bool Quit { get { return Application.quitRequested; } }

	// Plays one command line; false when it is not understood.
	public static bool Execute(string line)
	{
		// Text after '#' is a comment, so "click Play # open it" runs as "click Play".
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		// The line splits into at most three words, so the last keeps its spaces: "type Name John
		// Smith" gives arg "Name" and rest "John Smith".
		string[] word = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
		// An empty line, or one holding only a comment, succeeds and does nothing.
		if (word.Length == 0) return true;
		string arg = word.Length > 1 ? word[1] : null, rest = word.Length > 2 ? word[2] : null;
		switch (word[0])
		{
			case "wait": Engine.Run(Number(arg)); return true;
			case "click":
				Button button = Find<Button>(arg);
				// A button that is disabled or not interactable fails here instead of being
				// clicked.
				if (button == null || !button.interactable || !button.enabled) return Fail("no active, interactable button " + arg);
				Send(() => button.onClick.Invoke());
				return true;
			case "toggle":
				Toggle toggle = Find<Toggle>(arg);
				if (toggle == null) return Fail("no active toggle " + arg);
				Send(() => toggle.isOn = !toggle.isOn);
				return true;
			case "choose":
				Dropdown dropdown = Find<Dropdown>(arg);
				if (dropdown == null) return Fail("no active dropdown " + arg);
				// The index is parsed as a float and then truncated, so "2.7" picks 2. The parse
				// runs outside Send, so a missing or malformed number throws out of Execute.
				int index = (int)Number(rest);
				Send(() => dropdown.value = index);
				return true;
			case "type":
				InputField field = Find<InputField>(arg);
				if (field == null) return Fail("no active input field " + arg);
				// If no text is given, the field is cleared.
				Send(() => field.text = rest ?? "");
				return true;
			case "slide":
				Slider slider = Find<Slider>(arg);
				if (slider == null) return Fail("no active slider " + arg);
				float v = Number(rest);
				Send(() => slider.value = v);
				return true;
			case "hold":
				// Key names ignore case, so "space" gives KeyCode.Space. The key is held while the
				// given seconds run and then released; an unknown name throws from Enum.Parse.
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
				Input.SetKey(key, true);
				Engine.Run(Number(rest));
				Input.SetKey(key, false);
				return true;
			case "swipe": return Swipe(arg);
			case "show": Show(); return true;
			case "inspect": return Inspect(arg);
			case "prefs":
				foreach (var pair in PlayerPrefs.All()) Out.WriteLine(pair.Key + " = " + pair.Value);
				return true;
		}
		return Fail("unknown command: " + line.Trim());
	}

	// A tap's handlers run as the event system runs them: an exception is logged and the game goes on.
	static void Send(Action tap)
	{
		// Only the first line of the stack trace is printed.
		try { tap(); }
		catch (Exception e) { Out.WriteLine("Error: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim()); }
	}

	static bool Fail(string message)
	{
		Out.WriteLine("?? " + message);
		return false;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way on every machine.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// The active object of that name (or ending in that path) that carries a T.
	public static T Find<T>(string name) where T : class
	{
		if (name == null) return null;
		foreach (GameObject g in Engine.objects.ToArray())
			if (g.activeInHierarchy && (g.name == name || Path(g).EndsWith("/" + name)))
			{
				T found = g.GetComponent<T>();
				if (found != null) return found;
			}
		return null;
	}

	public static GameObject Object(string name)
	{
		// Unlike Find, this also takes inactive objects and needs no component, so inspect can
		// show closed panels.
		foreach (GameObject g in Engine.objects)
			if (g.name == name || Path(g).EndsWith("/" + name)) return g;
		return null;
	}

	public static string Path(GameObject g)
	{
		// Builds the path from the root down, for example "MenuCanvas/Store/StoreClose".
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}

	// One touch that begins at the screen's middle and ends a third of the screen away.
	static bool Swipe(string direction)
	{
		// The screen size is fixed. "left" starts at (400,240), moves to (266.67,240) and ends at
		// (133.33,240).
		const float width = 800, height = 480;
		Vector2 from = new Vector2(width / 2, height / 2), by;
		switch (direction)
		{
			case "up": by = new Vector2(0, height / 3); break;
			case "down": by = new Vector2(0, -height / 3); break;
			case "left": by = new Vector2(-width / 3, 0); break;
			case "right": by = new Vector2(width / 3, 0); break;
			default: return Fail("swipe up, down, left or right");
		}
		// The touch takes three frames: Began, Moved halfway, then Ended. The touches are then
		// cleared so that later frames see none.
		Input.SetTouches(new Touch(from, TouchPhase.Began));
		Engine.Frame();
		Input.SetTouches(new Touch(from + by / 2, TouchPhase.Moved));
		Engine.Frame();
		Input.SetTouches(new Touch(from + by, TouchPhase.Ended));
		Engine.Frame();
		Input.SetTouches();
		return true;
	}

	// The screen: every active text, by object path.
	static void Show()
	{
		foreach (GameObject g in Engine.objects.ToArray())
		{
			if (!g.activeInHierarchy) continue;
			Text text = g.GetComponent<Text>();
			// A disabled Text is skipped, but a TextMesh is printed whether or not it is enabled.
			if (text != null && text.enabled) Out.WriteLine(Path(g) + ": " + text.text);
			TextMesh mesh = g.GetComponent<TextMesh>();
			if (mesh != null) Out.WriteLine(Path(g) + ": " + mesh.text);
		}
	}

	static bool Inspect(string name)
	{
		GameObject g = Object(name);
		if (g == null) return Fail("no object " + name);
		Out.WriteLine(Path(g) + (g.activeInHierarchy ? " (active)" : " (inactive)") + " at " + g.transform.position);
		foreach (Component c in g.GetComponents<Component>())
		{
			var line = new StringBuilder("  " + c.GetType().Name + ":");
			if (c is Behaviour b && !b.enabled) line.Append(" (disabled)");
			if (c is Animator animator)
				foreach (var p in animator.Parameters) line.Append(" " + p.Key + "=" + p.Value);
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.DeclaringType.Assembly != typeof(Engine).Assembly || c.GetType().Assembly == typeof(Engine).Assembly)
					line.Append(" " + f.Name + "=" + Value(f.GetValue(c)));
			// For these UI and audio types, the readable, non-indexed properties that the type
			// itself declares are listed as well.
			if (c is Text || c is Image || c is Slider || c is InputField || c is Toggle || c is Dropdown || c is AudioSource)
				foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (p.GetIndexParameters().Length == 0 && p.CanRead) line.Append(" " + p.Name + "=" + Value(p.GetValue(c)));
			Out.WriteLine(line);
		}
		return true;
	}

	static string Value(object v)
	{
		// A Unity object prints by its name. A destroyed one tests false through the implicit bool
		// and prints "null".
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v == null) return "null";
		if (v is string s) return "\"" + s + "\"";
		// A float prints with at most three decimals: 1.23456 gives "1.235", and 2 gives "2".
		if (v is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		if (v is IList list)
		{
			var items = new StringBuilder("[");
			// A list prints as "[a, b]", with each item formatted by this same method.
			foreach (object e in list) items.Append((items.Length > 1 ? ", " : "") + Value(e));
			return items + "]";
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
