// Stand-in for the Unity engine's 2D physics (4.x API); not Unity itself. Bodies move by their
// velocity; overlapping circles send the trigger or collision messages, with no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		// The force acts over one step.
		public void AddForce(Vector2 force) { velocity += force * (Time.deltaTime / mass); }
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal float worldRadius { get { return radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y)); } }
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	static class Physics2D {
		internal static HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

		// While two overlap, both objects get OnTriggerEnter2D then OnTriggerStay2D where either is a
		// trigger, else OnCollisionEnter2D once.
		internal static void Step() {
			foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			List<CircleCollider2D> colliders = Engine.Live<CircleCollider2D>();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (Vector2.Distance(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius) continue;
					var pair = Tuple.Create<Collider2D, Collider2D>(a, b);
					now.Add(pair);
					bool entered = !touching.Contains(pair);
					if (a.isTrigger || b.isTrigger) {
						string message = entered ? "OnTriggerEnter2D" : "OnTriggerStay2D";
						a.gameObject.SendMessage(message, b);
						b.gameObject.SendMessage(message, a);
					} else if (entered) {
						a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			touching = now;
		}
	}
}
