// Stand-in for the Unity engine: box physics, 3D rays for clicks and 2D boxes for the game.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Physics {
		// The nearest enabled 3D collider of an active object that the ray meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var c in Loop.Live<Collider>().Where(c => c.enabled)) {
				Vector3 p = c.transform.position, half = c.size * 0.5f;
				var t = Enter(new[] { ray.origin.x, ray.origin.y, ray.origin.z }, new[] { ray.direction.x, ray.direction.y, ray.direction.z },
					new[] { p.x - half.x, p.y - half.y, p.z - half.z }, new[] { p.x + half.x, p.y + half.y, p.z + half.z }, maxDistance);
				if (t < nearest) { nearest = t.Value; hitInfo.collider = c; }
			}
			return hitInfo.collider != null;
		}

		// How far along direction (in its lengths, up to length) a segment from origin first meets the box lo..hi, or null.
		internal static float? Enter(float[] origin, float[] direction, float[] lo, float[] hi, float length) {
			float near = 0, far = length;
			for (int i = 0; i < origin.Length; i++) {
				if (direction[i] == 0) {
					if (origin[i] < lo[i] || origin[i] > hi[i]) return null;
					continue;
				}
				float a = (lo[i] - origin[i]) / direction[i], b = (hi[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far) return null;
			}
			return near;
		}
	}

	public static class Physics2D {
		const float gravity = 9.81f;
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> OnLayers(int layerMask) =>
			Loop.Live<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0);

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			OnLayers(layerMask).FirstOrDefault(c => {
				float dx = point.x - Math.Clamp(point.x, c.min.x, c.max.x), dy = point.y - Math.Clamp(point.y, c.min.y, c.max.y);
				return dx * dx + dy * dy <= radius * radius;
			});

		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (var c in OnLayers(layerMask)) {
				var t = Physics.Enter(new[] { start.x, start.y }, new[] { end.x - start.x, end.y - start.y },
					new[] { c.min.x, c.min.y }, new[] { c.max.x, c.max.y }, 1);
				if (t < nearest) { nearest = t.Value; hit.collider = c; }
			}
			return hit;
		}

		static bool Overlap(Collider2D a, Collider2D b) =>
			a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;

		// Moves the bodies, lands them on solid boxes below, then sends OnTriggerEnter2D for each new trigger overlap.
		internal static void Simulate(float dt) {
			var colliders = Loop.Live<Collider2D>().Where(c => c.enabled).ToList();
			// Kinematic bodies are skipped, so their velocity never moves them; in Unity a
			// kinematic Rigidbody2D still moves by its velocity, only without gravity.
			foreach (var body in Loop.Live<Rigidbody2D>().Where(b => !b.isKinematic)) {
				body.velocity.y -= gravity * body.gravityScale * dt;
				var own = colliders.FirstOrDefault(c => c.gameObject == body.gameObject && !c.isTrigger);
				float bottom = own ? own.min.y : 0;
				body.transform.position += body.velocity * dt;
				if (!own || body.velocity.y > 0) continue;
				foreach (var floor in colliders)
					if (floor != own && !floor.isTrigger && own.min.x < floor.max.x && floor.min.x < own.max.x
						&& own.min.y < floor.max.y && bottom >= floor.max.y - 0.001f) {
						body.transform.position += new Vector3(0, floor.max.y - own.min.y, 0);
						body.velocity.y = 0;
					}
			}
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!(a.isTrigger || b.isTrigger) || (a.rigidbody2D == null && b.rigidbody2D == null) || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					// Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D,
					// OnTriggerExit2D and collision messages.
					Loop.Message(a.gameObject, "OnTriggerEnter2D", b);
					Loop.Message(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}
	}
}
