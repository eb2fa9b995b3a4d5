// Stand-in for Unity's Animator: named parameters, and in place of animation clips, events that the scene
// registers: once a parameter has been on for some seconds, a method is sent by name to the animator's object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		sealed class ClipEvent
		{
			public string param, method, state;
			public float after, every;
			public object argument;
		}

		Dictionary<string, float> values = new Dictionary<string, float>();
		List<ClipEvent> events = new List<ClipEvent>();
		Dictionary<int, float> clocks = new Dictionary<int, float>();

		// Registers a clip: after `after` seconds with `param` on (null: the entry clip, on while enabled; "!P": on while P is off,
		// as a closing clip; "P&!Q": P on and Q off, a clip that a state like Death cuts short), `method` is sent; again every
		// `every` seconds if set.
		public Animator On(string param, float after, string method, float every = 0f, object argument = null)
		{
			events.Add(new ClipEvent { param = param, after = after, method = method, every = every, argument = argument });
			return this;
		}
		// Names the state that plays while `param` is on.
		public Animator State(string state, string param)
		{
			events.Add(new ClipEvent { param = param, state = state });
			return this;
		}

		public void SetBool(string name, bool value) { values[name] = value ? 1f : 0f; }
		public bool GetBool(string name) { return Get(name) != 0f; }
		public void SetInteger(string name, int value) { values[name] = value; }
		public int GetInteger(string name) { return (int)Get(name); }
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return Get(name); }
		float Get(string name) { return name == null ? 1f : name.Contains('&') ? (System.Array.TrueForAll(name.Split('&'), p => Get(p) != 0f) ? 1f : 0f) : name[0] == '!' ? (Get(name.Substring(1)) == 0f ? 1f : 0f) : values.TryGetValue(name, out float v) ? v : 0f; }

		public IEnumerable<KeyValuePair<string, float>> Parameters { get { return values; } }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			foreach (ClipEvent e in events)
				if (e.state != null && Get(e.param) != 0f) return new AnimatorStateInfo(e.state);
			return new AnimatorStateInfo(null);
		}

		// Unity resets an animator's parameters when its object is deactivated.
		internal override void EngineDisable() { values = new Dictionary<string, float>(); clocks = new Dictionary<int, float>(); }

		internal void Tick(float dt)
		{
			if (!enabled) return;
			for (int i = 0; i < events.Count; i++)
			{
				ClipEvent e = events[i];
				if (e.method == null) continue;
				if (Get(e.param) == 0f) { clocks.Remove(i); continue; }
				float before = clocks.TryGetValue(i, out float c) ? c : 0f, now = before + dt;
				clocks[i] = now;
				bool fire = before < e.after && now >= e.after;
				if (!fire && e.every > 0 && now > e.after)
					fire = (int)((now - e.after) / e.every) > (int)((before - e.after) / e.every);
				if (fire && gameObject.activeInHierarchy) gameObject.SendMessage(e.method, e.argument);
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}
}
