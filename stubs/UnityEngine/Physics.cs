// Stand-in for the Unity engine: box physics in x and y only. A step moves each rigidbody by its
// velocity, one axis at a time, stopping it at the face of a solid collider it would run into,
// then sends the contact messages.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Unity's base Collider has no size, only BoxCollider does; here every collider is a box
		/// of this size scaled by its transform.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);

		// Half extents in x and y: position ± size × localScale / 2.
		internal float minX { get { return transform.position.x - size.x * transform.localScale.x / 2; } }
		internal float maxX { get { return transform.position.x + size.x * transform.localScale.x / 2; } }
		internal float minY { get { return transform.position.y - size.y * transform.localScale.y / 2; } }
		internal float maxY { get { return transform.position.y + size.y * transform.localScale.y / 2; } }
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		/// <summary>
		/// A Collision here carries only the other collider; Unity's also gives contact points and
		/// relative velocity.
		/// </summary>
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.rigidbody; } }
	}

	public static class Physics
	{
		const float touching = 0.05f, cell = 10;
		/// <summary>
		/// Gravity is fixed here, while Unity lets it be set through Physics.gravity.
		/// </summary>
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static Dictionary<(int, int), Collider[]> contacts = new Dictionary<(int, int), Collider[]>();
		static Dictionary<(int, int), Collider[]> struck = new Dictionary<(int, int), Collider[]>();
		static Dictionary<(int, int), List<Collider>> fixedGrid = new Dictionary<(int, int), List<Collider>>();
		static Dictionary<(int, int), List<Collider>> movingGrid = new Dictionary<(int, int), List<Collider>>();
		static long fixedSignature;
		static List<Collider> moving = new List<Collider>();

		internal static void Reset()
		{
			ignored.Clear();
			contacts.Clear();
			struck.Clear();
			fixedSignature = 0;
		}

		static (int, int) Pair(int a, int b)
		{
			return a < b ? (a, b) : (b, a);
		}

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (a == null || b == null)
				return;
			if (ignore)
				ignored.Add(Pair(a.id, b.id));
			else
				ignored.Remove(Pair(a.id, b.id));
		}

		static bool Overlap(Collider a, Collider b, float margin)
		{
			return a.minX < b.maxX + margin && b.minX < a.maxX + margin && a.minY < b.maxY + margin && b.minY < a.maxY + margin;
		}

		static bool Active(Collider c)
		{
			return c && c.enabled && !c.gameObject.destroyed;
		}

		internal static void Step()
		{
			var bodies = new List<Rigidbody>();
			var fixedColliders = new List<Collider>();
			long signature = 0;
			moving.Clear();
			movingGrid.Clear();
			foreach (GameObject go in Engine.scene)
			{
				Rigidbody body = go.rigidbody;
				Collider c = go.collider;
				if (body != null)
					bodies.Add(body);
				if (c != null && body != null)
				{
					moving.Add(c);
					File(movingGrid, c, 3 + Mathf.Sqrt(body.velocity.sqrMagnitude) * Time.deltaTime);
				}
				else if (c != null)
				{
					fixedColliders.Add(c);
					signature = signature * 31 + c.id;
				}
			}
			// Colliders without a rigidbody stay where they are: filed again only when they change.
			if (signature != fixedSignature)
			{
				fixedSignature = signature;
				fixedGrid.Clear();
				foreach (Collider c in fixedColliders)
					File(fixedGrid, c, 3);
			}
			foreach (Rigidbody body in bodies)
			{
				if (body.destroyed)
					continue;
				if (body.useGravity)
					body.velocity = body.velocity + gravity * Time.deltaTime;
				Vector3 move = body.velocity * Time.deltaTime;
				Move(body, 0, move.x);
				Move(body, 1, move.y);
				body.transform.position = body.transform.position + new Vector3(0, 0, move.z);
			}
			SendContacts();
		}

		// Under every cell that it may reach.
		static void File(Dictionary<(int, int), List<Collider>> grid, Collider c, float reach)
		{
			for (int x = Cell(c.minX - reach); x <= Cell(c.maxX + reach); x++)
			{
				for (int y = Cell(c.minY - reach); y <= Cell(c.maxY + reach); y++)
				{
					List<Collider> list;
					if (!grid.TryGetValue((x, y), out list))
						grid[(x, y)] = list = new List<Collider>();
					list.Add(c);
				}
			}
		}

		static int Cell(float f)
		{
			return (int)System.Math.Floor(f / cell);
		}

		// The active colliders, other than c and those it ignores, that overlap it, or come within the margin.
		static List<Collider> Near(Collider c, float margin)
		{
			var found = new List<Collider>();
			foreach (Dictionary<(int, int), List<Collider>> grid in new[] { fixedGrid, movingGrid })
			{
				for (int x = Cell(c.minX - margin); x <= Cell(c.maxX + margin); x++)
				{
					for (int y = Cell(c.minY - margin); y <= Cell(c.maxY + margin); y++)
					{
						List<Collider> list;
						if (grid.TryGetValue((x, y), out list))
							found.AddRange(list);
					}
				}
			}
			var near = new List<Collider>();
			foreach (Collider other in found)
			{
				if (Overlap(c, other, margin) && other != c && Active(other) && !ignored.Contains(Pair(c.id, other.id)) && !near.Contains(other))
					near.Add(other);
			}
			return near;
		}

		static void Move(Rigidbody body, int axis, float distance)
		{
			Transform t = body.transform;
			Collider c = body.collider;
			if (distance == 0)
				return;
			bool solid = Active(c) && !c.isTrigger;
			List<Collider> before = solid ? Near(c, -0.001f) : null;
			t.position = t.position + (axis == 0 ? new Vector3(distance, 0, 0) : new Vector3(0, distance, 0));
			if (!solid)
				return;
			float back = 0;
			foreach (Collider other in Near(c, -0.001f))
			{
				if (other.isTrigger || before.Contains(other))
					continue;
				// Touching, even if the other moves off later in the step.
				struck[Pair(c.id, other.id)] = new[] { c, other };
				float depth = axis == 0 ? (distance > 0 ? c.maxX - other.minX : other.maxX - c.minX)
					: (distance > 0 ? c.maxY - other.minY : other.maxY - c.minY);
				back = System.Math.Max(back, System.Math.Min(depth, System.Math.Abs(distance)));
			}
			if (back == 0)
				return;
			back *= distance > 0 ? -1 : 1;
			t.position = t.position + (axis == 0 ? new Vector3(back, 0, 0) : new Vector3(0, back, 0));
			body.velocity = axis == 0 ? new Vector3(0, body.velocity.y, body.velocity.z) : new Vector3(body.velocity.x, 0, body.velocity.z);
		}

		static void SendContacts()
		{
			var now = struck;
			struck = new Dictionary<(int, int), Collider[]>();
			foreach (Collider a in moving)
			{
				if (!Active(a))
					continue;
				foreach (Collider b in Near(a, touching))
				{
					if (!now.ContainsKey(Pair(a.id, b.id)))
						now[Pair(a.id, b.id)] = new[] { a, b };
				}
			}
			foreach (KeyValuePair<(int, int), Collider[]> pair in now)
			{
				bool trigger = pair.Value[0].isTrigger || pair.Value[1].isTrigger;
				// Triggers get only OnTriggerEnter here; unlike Unity, no OnTriggerStay or
				// OnTriggerExit is ever sent.
				if (!contacts.ContainsKey(pair.Key))
					Message(pair.Value, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				else if (!trigger)
					Message(pair.Value, "OnCollisionStay");
			}
			foreach (KeyValuePair<(int, int), Collider[]> pair in contacts)
			{
				if (!now.ContainsKey(pair.Key) && !pair.Value[0].isTrigger && !pair.Value[1].isTrigger)
					Message(pair.Value, "OnCollisionExit");
			}
			contacts = now;
		}

		// To both sides; none to a side that is gone.
		static void Message(Collider[] pair, string method)
		{
			for (int i = 0; i < 2; i++)
			{
				Collider self = pair[i], other = pair[1 - i];
				if (self.gameObject.destroyed || other.gameObject.destroyed)
					continue;
				object argument = method == "OnTriggerEnter" ? (object)other : new Collision { collider = other };
				foreach (Component c in self.gameObject.components.ToArray())
				{
					if (c is MonoBehaviour)
						Engine.Send((MonoBehaviour)c, method, argument);
				}
			}
		}
	}
}
