// Stand-in for Unity's 2D physics, plain: boxes, bodies that fall and move, trigger and collision
// messages, bodies resting on colliders without a body. 3D bodies only as far as the game calls them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public float drag;
		public bool simulated = true;
		public bool isKinematic;
		public bool freezeRotation;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
		}
		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force, ForceMode2D.Force); }
		public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode) { AddForce(force, mode); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var body = t.gameObject.GetComponent<Rigidbody2D>();
					if (body != null) return body;
				}
				return null;
			}
		}
		internal virtual Vector2 HalfSize { get { return Vector2.zero; } }
		internal Vector2 Center
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y)) / 2f;
			}
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public Collider2D otherCollider;
		public Rigidbody2D rigidbody;
		public Vector2 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void Clear() { contacts.Clear(); gravity = new Vector2(0, -9.81f); Physics.Clear(); }

		static bool Live(Component c) { return c != null && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled); }

		internal static void Step(float dt)
		{
			var colliders = new List<Collider2D>();
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Rigidbody2D body in g.GetComponents<Rigidbody2D>())
				{
					if (!body.simulated) continue;
					if (!body.isKinematic) body.velocity += gravity * body.gravityScale * dt;
					if (body.drag > 0) body.velocity *= 1f / (1f + dt * body.drag);
					g.transform.position += (Vector3)(body.velocity * dt);
				}
				foreach (Collider2D c in g.GetComponents<Collider2D>()) if (c.enabled) colliders.Add(c);
			}

			var touching = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = a.attachedRigidbody, bb = b.attachedRigidbody;
					bool movingA = ba != null && ba.simulated, movingB = bb != null && bb.simulated;
					if ((!movingA && !movingB) || (ba != null && ba == bb)) continue;
					Vector2 d = a.Center - b.Center, reach = a.HalfSize + b.HalfSize;
					if (Mathf.Abs(d.x) >= reach.x || Mathf.Abs(d.y) >= reach.y) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					touching[(a, b)] = trigger;
					if (!trigger && bb == null) Rest(ba, a, b);
					else if (!trigger && ba == null) Rest(bb, b, a);
				}

			foreach (var pair in touching)
			{
				bool known = contacts.TryGetValue(pair.Key, out bool wasTrigger) && wasTrigger == pair.Value;
				if (pair.Value) Send(pair.Key, known ? "OnTriggerStay2D" : "OnTriggerEnter2D", true);
				else if (!known) Send(pair.Key, "OnCollisionEnter2D", false);
			}
			foreach (var pair in contacts)
				if (!touching.TryGetValue(pair.Key, out bool t) || t != pair.Value)
					Send(pair.Key, pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", pair.Value);
			contacts.Clear();
			foreach (var pair in touching) contacts[pair.Key] = pair.Value;
			Physics.Step(dt);
		}

		// A falling body that meets a collider with no body stands on its top.
		static void Rest(Rigidbody2D body, Collider2D mine, Collider2D ground)
		{
			if (body.isKinematic || body.velocity.y > 0 || mine.Center.y < ground.Center.y) return;
			float top = ground.Center.y + ground.HalfSize.y;
			Transform t = body.transform;
			t.position += new Vector3(0, top - (mine.Center.y - mine.HalfSize.y), 0);
			body.velocity = new Vector2(body.velocity.x, 0);
		}

		static void Send((Collider2D, Collider2D) pair, string message, bool trigger)
		{
			Deliver(pair.Item1, pair.Item2, message, trigger);
			Deliver(pair.Item2, pair.Item1, message, trigger);
		}

		static void Deliver(Collider2D self, Collider2D other, string message, bool trigger)
		{
			if (!Live(self) || other.destroyed) return;
			object arg = other;
			if (!trigger)
			{
				Rigidbody2D mine = self.attachedRigidbody, theirs = other.attachedRigidbody;
				arg = new Collision2D
				{
					collider = other, otherCollider = self, rigidbody = theirs,
					relativeVelocity = (theirs != null ? theirs.velocity : Vector2.zero) - (mine != null ? mine.velocity : Vector2.zero)
				};
			}
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed && self.gameObject.activeInHierarchy) Engine.Call(mb, message, arg);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// 3D, plainer still: bodies fly (falling if useGravity); boxes that meet or part, one side with a
	// body, send OnCollisionEnter/OnCollisionExit to both sides. Run after each 2D step.
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Clear() { contacts.Clear(); gravity = new Vector3(0, -9.81f, 0); }

		internal static void Step(float dt)
		{
			var boxes = new List<BoxCollider>();
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Rigidbody body in g.GetComponents<Rigidbody>())
				{
					if (body.useGravity) body.velocity += gravity * dt;
					g.transform.position += body.velocity * dt;
				}
				foreach (BoxCollider c in g.GetComponents<BoxCollider>()) if (c.enabled) boxes.Add(c);
			}
			var touching = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null) continue;
					Vector3 d = a.transform.position + a.center - b.transform.position - b.center, reach = (a.size + b.size) / 2f;
					if (Mathf.Abs(d.x) < reach.x && Mathf.Abs(d.y) < reach.y && Mathf.Abs(d.z) < reach.z) touching.Add((a, b));
				}
			foreach (var pair in touching) if (!contacts.Contains(pair)) Send(pair, "OnCollisionEnter");
			foreach (var pair in contacts) if (!touching.Contains(pair)) Send(pair, "OnCollisionExit");
			contacts = touching;
		}

		static void Send((BoxCollider, BoxCollider) pair, string message)
		{
			Deliver(pair.Item1, pair.Item2, message);
			Deliver(pair.Item2, pair.Item1, message);
		}

		static void Deliver(BoxCollider self, BoxCollider other, string message)
		{
			if (self.destroyed || !self.gameObject.activeInHierarchy) return;
			var hit = new Collision { gameObject = other.gameObject };
			foreach (Component c in self.gameObject.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Engine.Call(mb, message, hit);
		}
	}
}
