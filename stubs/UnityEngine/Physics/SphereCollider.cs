// Stand-in for UnityEngine.SphereCollider (Unity is not here): a sphere of radius around center.
using System;

namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override Physics.Shape Shape()
		{
			Transform t = transform;
			Vector3 ls = t.lossyScale;
			float r = Math.Abs(radius) * Math.Max(Math.Abs(ls.x), Math.Max(Math.Abs(ls.y), Math.Abs(ls.z)));
			Quaternion q = t.rotation;
			Physics.Shape s = new Physics.Shape { collider = this, c = t.TransformPoint(center), radius = r, sphere = true };
			s.u[0] = q * Vector3.right; s.u[1] = q * Vector3.up; s.u[2] = q * Vector3.forward;
			s.h[0] = s.h[1] = s.h[2] = r;
			return s;
		}
	}
}
