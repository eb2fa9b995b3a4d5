// Stand-in for Unity's player loop: the scene's objects, their lifecycle messages, frames, coroutines,
// Time and Instantiate/Destroy. The host drives it with Engine.Frame and Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameSeconds = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<MonoBehaviour> live = new HashSet<MonoBehaviour>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<GameObject> building;
		static float fixedClock;

		// Forgets the whole scene and the clock, as a fresh start of the player does.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear(); live.Clear();
			building = null; fixedClock = 0;
			Time.Reset();
			Random.Reseed(12345);
			Input.Clear();
			Physics2D.Clear();
			SceneManager.Clear();
			Social.Reset();
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
			if (building != null) building.Add(g);
		}

		// Takes a tree out of the scene: it only serves as the original for Instantiate, as a prefab asset does.
		public static void MakePrefab(GameObject root)
		{
			var tree = new List<GameObject>();
			CollectTree(root, tree);
			foreach (GameObject g in tree) { g.isPrefab = true; objects.Remove(g); }
		}

		// Runs a scene builder; Awake and OnEnable follow once every object is made, in the order they were made.
		public static void Build(Action builder)
		{
			var made = new List<GameObject>();
			building = made;
			try { builder(); }
			finally { building = null; }
			foreach (GameObject g in made)
				if (!g.isPrefab && g.activeInHierarchy) Activated(g);
		}

		internal static void CollectTree(GameObject root, List<GameObject> into)
		{
			into.Add(root);
			foreach (Transform child in root.transform.children.ToArray()) CollectTree(child.gameObject, into);
		}

		internal static void ChangeHierarchy(GameObject root, Action change)
		{
			var tree = new List<GameObject>();
			CollectTree(root, tree);
			var was = tree.ConvertAll(g => g.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				bool now = tree[i].activeInHierarchy;
				if (was[i] && !now) Deactivated(tree[i]);
				else if (!was[i] && now) Activated(tree[i]);
			}
		}

		internal static void Activated(GameObject g, Component only = null)
		{
			if (building != null || g.isPrefab) return;
			foreach (Component c in g.components.ToArray())
			{
				if ((only != null && c != only) || c.destroyed || !g.activeInHierarchy) continue;
				c.EngineEnable();
				if (c is MonoBehaviour mb)
				{
					if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
					if (mb.enabled && !mb.destroyed && g.activeInHierarchy && live.Add(mb)) Call(mb, "OnEnable", null);
				}
			}
		}

		internal static void Deactivated(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				c.EngineDisable();
				if (c is MonoBehaviour mb)
				{
					if (live.Remove(mb)) Call(mb, "OnDisable", null);
					foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool value)
		{
			if (!(b is MonoBehaviour mb)) { if (value) b.EngineEnable(); else b.EngineDisable(); return; }
			if (value && live.Add(mb)) Call(mb, "OnEnable", null);
			if (!value && live.Remove(mb)) Call(mb, "OnDisable", null);
		}

		static MethodInfo Find(Type t, string name, bool withArg)
		{
			string key = t.FullName + "." + name + (withArg ? "/1" : "/0");
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == (withArg ? 1 : 0)) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		// Sends a message by name, as Unity does: an exception is logged and the game goes on.
		internal static object Call(MonoBehaviour mb, string name, object arg)
		{
			MethodInfo m = Find(mb.GetType(), name, true);
			object[] args = m != null ? new[] { arg } : null;
			if (m == null || (arg == null && Find(mb.GetType(), name, false) != null)) { m = Find(mb.GetType(), name, false); args = null; }
			if (m == null) return null;
			try
			{
				object result = m.Invoke(mb, args);
				if (name == "Start" && result is IEnumerator routine) mb.StartCoroutine(routine);
				return result;
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + where);
		}

		// One frame of FrameSeconds times timeScale: Start, FixedUpdate and physics, Update, coroutines,
		// animator events, LateUpdate, delayed destroys, then a pending scene change.
		public static void Frame()
		{
			Time.Advance(FrameSeconds);
			foreach (MonoBehaviour mb in Live())
				if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
			fixedClock += Time.deltaTime;
			// No cap like Unity's Time.maximumDeltaTime limits how many fixed steps one frame runs
			// here. With timeScale 20, each Frame owes 0.4 seconds and runs about 20 FixedUpdate
			// and physics steps.
			while (Time.timeScale > 0 && fixedClock >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedClock -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "FixedUpdate", null);
				Physics2D.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "Update", null);
			foreach (Coroutine co in coroutines.ToArray()) co.Step();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Animator a in g.GetComponents<Animator>()) a.Tick(Time.deltaTime);
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate", null);
			foreach (var d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			SceneManager.EndOfFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameSeconds);
			for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour mb && live.Contains(mb)) list.Add(mb);
			return list;
		}

		internal static void AddCoroutine(Coroutine co) { coroutines.Add(co); }
		internal static void RemoveCoroutine(Coroutine co) { coroutines.Remove(co); }

		internal static void ScheduleDestroy(Object obj, float at)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject g)
			{
				ChangeHierarchy(g, () => g.SetActiveQuiet(false));
				var tree = new List<GameObject>();
				CollectTree(g, tree);
				foreach (GameObject t in tree)
				{
					foreach (Component c in t.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", null);
					foreach (Component c in t.components) c.destroyed = true;
					t.destroyed = true;
					objects.Remove(t);
				}
				g.transform.SetParentQuiet(null);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (live.Remove(mb)) Call(mb, "OnDisable", null);
					foreach (Coroutine co in mb.coroutines.ToArray()) co.Stop();
					if (mb.awoken) Call(mb, "OnDestroy", null);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// Instantiate: clones the tree, its components and their serialized fields, and points references
		// into the original tree at the clone's parts.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var saved = building;
			building = null;
			GameObject copy = CloneTree(source, null, map, true);
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			building = saved;
			if (building != null)
			{
				var tree = new List<GameObject>();
				CollectTree(copy, tree);
				building.AddRange(tree);
			}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (parent != null) copy.transform.SetParentQuiet(parent);
			if (building == null)
			{
				var tree = new List<GameObject>();
				CollectTree(copy, tree);
				foreach (GameObject g in tree) if (g.activeInHierarchy) Activated(g);
			}
			return original is GameObject ? (Object)copy : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, bool root)
		{
			var g = new GameObject(root ? src.name + "(Clone)" : src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
			g.tag = src.tag; g.layer = src.layer;
			g.SetActiveQuiet(src.activeSelf);
			Transform t = g.transform;
			t.localPosition = src.transform.localPosition; t.rotation = src.transform.rotation; t.localScale = src.transform.localScale;
			if (t is RectTransform r) r.sizeDelta = ((RectTransform)src.transform).sizeDelta;
			if (parent != null) t.SetParentQuiet(parent);
			map[src] = g; map[src.transform] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map, false);
			return g;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
			for (Type k = from.GetType(); k != typeof(Component) && k != typeof(Behaviour) && k != typeof(MonoBehaviour); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					bool serialized = (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false)) || f.IsDefined(typeof(SerializeField), false);
					if (engineType || serialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object uo) return map.TryGetValue(uo, out object mapped) ? mapped : uo;
			Type t = v.GetType();
			// A listener on a component inside the tree calls the clone's component, as Unity's persistent calls do.
			if (v is Delegate d && d.Target is Object target && map.TryGetValue(target, out object copied)) return Delegate.CreateDelegate(t, copied, d.Method);
			if (t.IsValueType || v is string || v is Delegate) return v;
			// A plain object that is referenced twice stays one shared copy in the clone here.
			// Unity serializes plain serializable classes inline, without [SerializeReference], so
			// each reference there gets its own copy.
			if (map.TryGetValue(v, out object seen)) return seen;
			if (v is Array a)
			{
				var copy = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = copy;
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && t.IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(t);
				map[v] = copy;
				foreach (object e in list) copy.Add(CopyValue(e, map));
				return copy;
			}
			// A dictionary is copied entry by entry in this stub. Unity does not serialize
			// Dictionary fields, so a Unity clone keeps whatever the clone's own field initializer
			// gives.
			if (v is IDictionary dict)
			{
				var copy = (IDictionary)Activator.CreateInstance(t);
				map[v] = copy;
				foreach (DictionaryEntry e in dict) copy[e.Key] = CopyValue(e.Value, map);
				return copy;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = t.GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				map[v] = copy;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(v), map));
				return copy;
			}
			// An object of a class without [Serializable] reaches the clone as the same shared
			// reference here. Unity does not serialize such a field, so the clone's field keeps
			// the clone's own initial value.
			return v;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object wait;
		float until;
		int lastFrame = -1;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner; root = routine;
			stack.Push(routine);
			Engine.AddCoroutine(this);
		}

		internal void Step()
		{
			if (done || lastFrame == Time.frameCount) return;
			if (wait is WaitForSeconds && Time.time < until) return;
			if (wait is Coroutine c && !c.done) return;
			if (wait is AsyncOperation op && !op.isDone) return;
			lastFrame = Time.frameCount;
			wait = null;
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Engine.LogException(e); Stop(); return; }
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0) Stop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				wait = y;
				if (y is WaitForSeconds w) until = Time.time + w.seconds;
				return;
			}
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
			Engine.RemoveCoroutine(this);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Time.time keeps the frame clock inside FixedUpdate in this stub, while Unity returns
		/// Time.fixedTime when time is read from FixedUpdate.
		/// </summary>
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		static float frameDelta;
		internal static bool inFixedStep;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }

		internal static void Advance(float seconds)
		{
			frameCount++;
			frameDelta = seconds * timeScale;
			time += frameDelta;
		}
		internal static void Reset()
		{
			time = 0; frameCount = 0; timeScale = 1f; frameDelta = 0; inFixedStep = false;
		}
	}
}
