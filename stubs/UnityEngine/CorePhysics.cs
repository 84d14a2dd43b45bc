// Stand-in for Unity's 2D physics: box and circle colliders, overlap tests, trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal Vector2 Center()
		{
			Transform t = transform;
			Vector3 s = t.lossyScale, p = t.position;
			return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
		}
		internal virtual Vector2 HalfSize() { return Vector2.zero; }
		internal virtual float Radius() { return -1f; }
		public bool OverlapPoint(Vector2 point) { return Physics2D.Overlap(this, point, Vector2.zero, 0f); }
	}

	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 HalfSize() { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f); }
	}

	public partial class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radius() { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
	}

	// The game's collision handlers read nothing of it.
	public partial class Collision2D {}

	public static partial class Physics2D
	{
		internal static Dictionary<long, Collider2D[]> s_contacts = new Dictionary<long, Collider2D[]>();

		static bool Live(Collider2D c) { return !c.m_destroyed && c.m_enabled && c.m_go.activeInHierarchy; }

		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (Collider2D c in Engine.s_colliders)
				if (Live(c) && c.OverlapPoint(point)) return c;
			return null;
		}

		// Does collider a touch the shape at center with half size (box) or radius r (circle, r > 0)?
		internal static bool Overlap(Collider2D a, Vector2 center, Vector2 half, float r)
		{
			Vector2 ca = a.Center();
			float ra = a.Radius();
			if (ra >= 0f && r > 0f) return Vector2.Distance(ca, center) <= ra + r;
			if (ra < 0f && r <= 0f)
			{
				Vector2 ha = a.HalfSize();
				// Boxes are compared as axis-aligned here, ignoring the object's rotation; in
				// Unity a box collider turns with its transform.
				return Math.Abs(ca.x - center.x) <= ha.x + half.x && Math.Abs(ca.y - center.y) <= ha.y + half.y;
			}
			Vector2 bc = ra < 0f ? ca : center, bh = ra < 0f ? a.HalfSize() : half, cc = ra < 0f ? center : ca;
			float cr = ra < 0f ? r : ra;
			Vector2 near = new Vector2(Mathf.Clamp(cc.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(cc.y, bc.y - bh.y, bc.y + bh.y));
			return Vector2.Distance(near, cc) <= cr;
		}

		internal static void Simulate()
		{
			Collider2D[] live = Engine.s_colliders.Where(Live).ToArray();
			var now = new Dictionary<long, Collider2D[]>();
			// Any two live colliders that overlap get contact messages in this stub; Unity sends
			// them only when at least one collider of the pair has a Rigidbody2D.
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					Collider2D a = live[i], b = live[j];
					// Colliders of one body (an object and its children) never touch each other.
					if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
					if (!Overlap(a, b.Center(), b.HalfSize(), b.Radius())) continue;
					if (a.GetInstanceID() > b.GetInstanceID()) { Collider2D t = a; a = b; b = t; }
					now[((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID()] = new[] { a, b };
				}
			var old = s_contacts;
			s_contacts = now;
			foreach (var p in now) Send(p.Value[0], p.Value[1], old.ContainsKey(p.Key) ? "Stay" : "Enter");
			foreach (var p in old) if (!now.ContainsKey(p.Key)) Send(p.Value[0], p.Value[1], "Exit");
		}

		static void Send(Collider2D a, Collider2D b, string kind)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Deliver(a, b, kind, trigger);
			Deliver(b, a, kind, trigger);
		}

		static void Deliver(Collider2D self, Collider2D other, string kind, bool trigger)
		{
			if (!self.m_go) return;
			object arg = trigger ? (object)other : new Collision2D();
			string msg = (trigger ? "OnTrigger" : "OnCollision") + kind + "2D";
			foreach (Component c in self.m_go.m_comps.ToArray())
				if (c is MonoBehaviour && !c.m_destroyed) Messages.Call(c, msg, arg);
		}
	}
}
