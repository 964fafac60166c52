// Stand-in for the game engine: plain rigidbody motion (velocity and angular velocity over the fixed
// step, no gravity, no contacts) and colliders that hold what the scripts set. The host delivers
// triggers and collisions with SendMessage.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 f) { velocity += f / mass * Time.fixedDeltaTime; }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
		/// <summary>The force, and its torque about the centre of mass (no inertia tensor: torque / mass).</summary>
		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			AddForce(f);
			AddTorque(Vector3.Cross(position - transform.TransformPoint(centerOfMass), f));
		}
		public void AddTorque(Vector3 t) { angularVelocity += t / mass * Time.fixedDeltaTime; }

		internal void Step(float dt)
		{
			if (isKinematic) return;
			Vector3 v = velocity * dt, w = angularVelocity;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0;
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0;
			transform.position += v;
			float angle = w.magnitude * dt * 180 / Mathf.PI;
			if (angle > 1e-6f)
			{
				Vector3 a = w.normalized;
				float s = (float)Math.Sin(angle * Math.PI / 360);
				Quaternion q = new Quaternion(a.x * s, a.y * s, a.z * s, (float)Math.Cos(angle * Math.PI / 360));
				transform.rotation = q * transform.rotation;
			}
		}
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider { }

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		/// <summary>There is no ground: the host sets this.</summary>
		public bool isGrounded;
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return isGrounded; }
	}

	/// <summary>What the host hands to OnCollisionEnter: the other object.</summary>
	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
	}
}
