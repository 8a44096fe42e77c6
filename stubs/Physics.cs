// Stand-in for Unity's physics (Collider, BoxCollider, RaycastHit, Physics.Raycast, Rigidbody,
// WheelCollider): axis-aligned boxes, rays and velocities only, no forces between bodies and no wheel
// physics beyond a plain brake: a wheel whose brakeTorque is above its motorTorque slows its body
// (on its own object or the nearest parent) by Brake units/s each second, to a stop.
using System;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box around the object's position: center offset and full size.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;

		internal bool Overlaps(BoxCollider o) =>
			min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;

		internal bool Contains(Vector3 p) =>
			p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;

		/// <summary>The distance along the unit ray to where it enters the box, or -1 if it misses.</summary>
		internal float Enter(Vector3 origin, Vector3 dir) {
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(d[i]) < 1e-7f) {
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public struct RaycastHit {
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		/// <summary>The nearest box of an active object along the ray, any length; trigger boxes and a box the
		/// ray starts inside are skipped.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = default;
			Vector3 dir = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider box in Engine.Active<BoxCollider>()) {
				if (!box.enabled || box.isTrigger || box.Contains(origin)) continue;
				float t = box.Enter(origin, dir);
				if (t < 0 || t >= best) continue;
				best = t;
				hit = new RaycastHit { transform = box.transform, distance = t };
			}
			return hit.transform != null;
		}

		internal const float Brake = 7;

		internal static void Step() {
			foreach (WheelCollider wheel in Engine.Active<WheelCollider>().Where(w => w.brakeTorque > w.motorTorque)) {
				Rigidbody body = null;
				for (Transform t = wheel.transform; t != null && body == null; t = t.parent) body = t.GetComponent<Rigidbody>();
				if (body == null) continue;
				float speed = body.velocity.magnitude;
				body.velocity = speed <= Brake * Time.deltaTime ? Vector3.zero : body.velocity * (1 - Brake * Time.deltaTime / speed);
			}
			foreach (Rigidbody body in Engine.Active<Rigidbody>().ToList()) {
				if (body.isKinematic) continue;
				if (body.velocity.magnitude < 0.1f) body.velocity = Vector3.zero;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			Engine.Triggers();
		}
	}

	/// <summary>Velocity moves the object each frame unless kinematic; there is no gravity, and a body slower
	/// than 0.1 goes to sleep, its velocity zero.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
		public float mass = 1;
		/// <summary>A force for one 0.02 s physics step.</summary>
		public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * (0.02f / mass); }
	}

	/// <summary>Torques are data; Physics.Step brakes the body while brakeTorque is above motorTorque.</summary>
	public class WheelCollider : Component {
		public float motorTorque;
		public float brakeTorque;
	}
}
