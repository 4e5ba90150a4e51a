// A plain stand-in of the Unity 4 engine (namespace UnityEngine) for running the game's scripts here:
// plain physics, no physics engine. Every collider is an axis-aligned box; triggers report new overlaps;
// a CharacterController walks on solid boxes and falls where nothing solid is under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool isTrigger;

		/// <summary>The world box, as its lowest and highest corners.</summary>
		internal abstract void Bounds(Vector3 position, out Vector3 min, out Vector3 max);

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Bounds(transform.position, out min, out max);
		}

		internal bool Live
		{
			get { return gameObject.activeInHierarchy && !gameObject.gone; }
		}
	}

	/// <summary>The box around its rotated, scaled extent.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(Vector3 position, out Vector3 min, out Vector3 max)
		{
			Quaternion turn = transform.rotation;
			Vector3 scale = transform.lossyScale;
			Vector3 middle = position + turn * Vector3.Scale(scale, center);
			Vector3 half = Vector3.Scale(scale, size) * 0.5f;
			Vector3 ex = turn * new Vector3(half.x, 0f, 0f);
			Vector3 ey = turn * new Vector3(0f, half.y, 0f);
			Vector3 ez = turn * new Vector3(0f, 0f, half.z);
			Vector3 extent = new Vector3(
				Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x),
				Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
				Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z));
			min = middle - extent;
			max = middle + extent;
		}
	}

	/// <summary>An upright box of radius and height; it moves only through SimpleMove.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;
		private float fallSpeed;

		internal override void Bounds(Vector3 position, out Vector3 min, out Vector3 max)
		{
			Vector3 half = new Vector3(radius, height / 2f, radius);
			min = position + center - half;
			max = position + center + half;
		}

		/// <summary>
		/// Moves by speed for one frame on the ground plane, kept out of solid boxes it did not already
		/// stand in, and falls under gravity onto the nearest solid box below. True when it is on ground.
		/// </summary>
		public bool SimpleMove(Vector3 speed)
		{
			float step = Time.deltaTime;
			Vector3 place = transform.position;
			List<Collider> solids = Physics.Colliders(c => !c.isTrigger && c.transform.root != transform.root && !Physics.Overlap(this, place, c));
			Vector3 across = place + new Vector3(speed.x * step, 0f, 0f);
			if (Blocking(solids, across) == null)
			{
				place = across;
			}
			Vector3 along = place + new Vector3(0f, 0f, speed.z * step);
			if (Blocking(solids, along) == null)
			{
				place = along;
			}
			fallSpeed -= 9.81f * step;
			Vector3 down = place + new Vector3(0f, fallSpeed * step, 0f);
			Collider ground = Blocking(solids, down);
			bool grounded = ground != null;
			if (grounded)
			{
				fallSpeed = 0f;
				ground.Bounds(out Vector3 min, out Vector3 top);
				place.y = top.y + height / 2f - center.y;
			}
			else
			{
				place = down;
			}
			transform.position = place;
			return grounded;
		}

		private Collider Blocking(List<Collider> solids, Vector3 place)
		{
			return solids.Find(c => Physics.Overlap(this, place, c));
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders(Predicate<Collider> keep)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject item in Engine.objects)
			{
				foreach (Component part in item.components)
				{
					if (part is Collider collider && collider.Live && keep(collider))
					{
						found.Add(collider);
					}
				}
			}
			return found;
		}

		internal static bool Overlap(Collider a, Vector3 aPosition, Collider b)
		{
			const float skin = 1e-4f;
			a.Bounds(aPosition, out Vector3 aMin, out Vector3 aMax);
			b.Bounds(out Vector3 bMin, out Vector3 bMax);
			return aMin.x < bMax.x - skin && aMax.x > bMin.x + skin
				&& aMin.y < bMax.y - skin && aMax.y > bMin.y + skin
				&& aMin.z < bMax.z - skin && aMax.z > bMin.z + skin;
		}

		/// <summary>
		/// OnTriggerEnter on the scripts of both sides, for each pair of colliders of different objects that
		/// has begun to overlap since the last frame, when one of the two is a trigger.
		/// </summary>
		internal static void TouchTriggers()
		{
			List<Collider> all = Colliders(c => true);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if ((a.isTrigger || b.isTrigger) && a.transform.root != b.transform.root && Overlap(a, a.transform.position, b))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				if (touching.Contains((a, b)))
				{
					continue;
				}
				if (a.Live && b.Live)
				{
					a.gameObject.SendMessage("OnTriggerEnter", b);
				}
				if (a.Live && b.Live)
				{
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>The nearest collider along the ray, skipping those that hold its origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			float[] from = { origin.x, origin.y, origin.z };
			float[] way = { direction.x, direction.y, direction.z };
			foreach (Collider collider in Colliders(c => true))
			{
				collider.Bounds(out Vector3 min, out Vector3 max);
				float[] low = { min.x, min.y, min.z };
				float[] high = { max.x, max.y, max.z };
				float enter = float.MinValue;
				float leave = float.MaxValue;
				for (int axis = 0; axis < 3; axis++)
				{
					if (way[axis] == 0f)
					{
						if (from[axis] <= low[axis] || from[axis] >= high[axis])
						{
							leave = -1f;
						}
						continue;
					}
					float t1 = (low[axis] - from[axis]) / way[axis];
					float t2 = (high[axis] - from[axis]) / way[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					leave = Math.Min(leave, Math.Max(t1, t2));
				}
				if (enter > 0f && enter <= leave && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
