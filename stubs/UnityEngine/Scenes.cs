// Stand-in for Unity's scene management: the host registers each scene's name, build index and builder;
// a load switches scenes at the end of the frame, keeping only DontDestroyOnLoad objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static int active = -1, pending = -1;
		static AsyncOperation loading;

		public static void Register(string name, Action builder) { scenes.Add(new KeyValuePair<string, Action>(name, builder)); }
		internal static void Clear() { active = -1; pending = -1; loading = null; }

		public static Scene GetActiveScene() { return new Scene { name = active < 0 ? "" : scenes[active].Key, buildIndex = active }; }

		public static void LoadScene(int buildIndex) { pending = buildIndex; }
		public static void LoadScene(string name) { pending = IndexOf(name); }
		public static AsyncOperation LoadSceneAsync(int buildIndex)
		{
			loading = new AsyncOperation();
			pending = -1;
			loadingIndex = buildIndex;
			return loading;
		}
		static int loadingIndex;

		static int IndexOf(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) throw new ArgumentException("Scene '" + name + "' is not in the build");
			return i;
		}

		// Loads at once, as the host does for the first scene.
		public static void Open(int buildIndex)
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.transform.parent == null && !g.keepOnLoad) Engine.DestroyNow(g);
			active = buildIndex;
			Engine.Build(scenes[buildIndex].Value);
		}
		public static void Open(string name) { Open(IndexOf(name)); }

		internal static void EndOfFrame()
		{
			if (loading != null)
			{
				loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
				if (loading.progress >= 0.9f && loading.allowSceneActivation)
				{
					AsyncOperation op = loading;
					loading = null;
					Open(loadingIndex);
					op.progress = 1f;
					op.isDone = true;
				}
			}
			if (pending >= 0)
			{
				int index = pending;
				pending = -1;
				Open(index);
			}
		}
	}
}
