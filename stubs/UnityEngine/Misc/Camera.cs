// Stand-in for UnityEngine.Camera and Light (Unity is not here): no rendering; the camera's
// perspective projection onto the Screen size, and the light's settings.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;

		// First enabled camera on a live object.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Live<Camera>())
					if (c.enabled) return c;
				return null;
			}
		}

		// Pixels from the bottom-left corner of the screen; z is the distance along the camera's forward
		// (negative behind the camera, where x and y come out mirrored, as in Unity).
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tanY = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float tanX = tanY * Screen.width / Screen.height;
			float z = Math.Abs(v.z) < 1e-7f ? (v.z < 0f ? -1e-7f : 1e-7f) : v.z;
			return new Vector3((v.x / (z * tanX) + 1f) * 0.5f * Screen.width, (v.y / (z * tanY) + 1f) * 0.5f * Screen.height, v.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public float range = 10f;
	}
}
