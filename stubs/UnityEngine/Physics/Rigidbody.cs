// Stand-in for UnityEngine.Rigidbody (Unity is not here): a body that Physics.Simulate moves each
// fixed step under gravity and the forces and torques added to it.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 centerOfMass;

		[NonSerialized] Vector3 force, torque, deltaV, deltaW;

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: force += f * mass; break;
				case ForceMode.Impulse: deltaV += f / mass; break;
				default: deltaV += f; break;
			}
		}

		public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * f, mode); }

		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force)
		{
			float i = Inertia();
			switch (mode)
			{
				case ForceMode.Force: torque += t / i; break;
				case ForceMode.Acceleration: torque += t; break;
				case ForceMode.Impulse: deltaW += t / i; break;
				default: deltaW += t; break;
			}
		}

		public void AddRelativeTorque(Vector3 t, ForceMode mode = ForceMode.Force) { AddTorque(transform.rotation * t, mode); }

		// A scalar moment of inertia: a solid box of the body's collider extents (a 1 m sphere without).
		internal float Inertia()
		{
			Vector3 ext = Vector3.zero;
			bool any = false;
			foreach (Collider c in gameObject.GetComponentsInChildren<Collider>())
			{
				if (c.attachedRigidbody != this) continue;
				Physics.Shape s = c.Shape();
				if (s == null) continue;
				Vector3 far = s.c - transform.position;
				for (int k = 0; k < 3; k++) ext[k] = Math.Max(ext[k], Math.Abs(far[k]) + s.Extent(k));
				any = true;
			}
			float i = any ? 2f * mass * ext.sqrMagnitude / 9f : 0.1f * mass;
			return Math.Max(i, 1e-4f);
		}

		// Semi-implicit Euler: velocities from gravity and forces (a little angular damping), then the pose (rotating round
		// the centre of mass). Angular speed is capped at 7 rad/s.
		internal void Integrate(float dt)
		{
			if (useGravity) velocity += Physics.gravity * dt;
			velocity += force / mass * dt + deltaV;
			angularVelocity += torque * dt + deltaW;
			force = torque = deltaV = deltaW = Vector3.zero;
			angularVelocity /= 1f + 0.05f * dt;
			if (angularVelocity.magnitude > 7f) angularVelocity = angularVelocity.normalized * 7f;

			Transform t = transform;
			float w = angularVelocity.magnitude;
			if (w > 1e-7f)
			{
				Vector3 com = t.TransformPoint(centerOfMass);
				Quaternion dq = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity);
				t.rotation = dq * t.rotation;
				t.position = com + dq * (t.position - com);
			}
			t.position += velocity * dt;
		}

		internal void ClearForces() { force = torque = deltaV = deltaW = Vector3.zero; }
	}
}
