// Stand-in for UnityEngine.BoxCollider (Unity is not here): a box of size around center, local space.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Physics.Shape Shape()
		{
			Transform t = transform;
			Physics.Shape s = new Physics.Shape { collider = this, c = t.TransformPoint(center) };
			Quaternion r = t.rotation;
			for (int i = 0; i < 3; i++)
			{
				Vector3 e = Vector3.zero;
				e[i] = size[i] * 0.5f;
				Vector3 a = t.TransformPoint(center + e) - s.c;
				s.h[i] = a.magnitude;
				Vector3 axis = Vector3.zero;
				axis[i] = 1f;
				s.u[i] = s.h[i] > 1e-6f ? a / s.h[i] : r * axis;
			}
			return s;
		}
	}
}
