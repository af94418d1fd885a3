// Stand-in for UnityEngine.Collider (Unity is not here): a shape that Physics rests bodies on, finds
// trigger overlaps with and raycasts against.
namespace UnityEngine
{
	public class Collider : Component
	{
		bool m_Enabled = true;
		[System.NonSerialized] int m_Id;
		public bool isTrigger;

		public bool enabled { get => m_Enabled; set => m_Enabled = value; }

		// The Rigidbody on this object or the nearest ancestor; none means a static collider.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (!Dead(rb)) return rb;
				}
				return null;
			}
		}

		internal int Id => m_Id != 0 ? m_Id : (m_Id = ++Physics.lastColliderId);

		// The world pose as an oriented box (centre, unit axes, half lengths); a sphere also has a radius.
		internal virtual Physics.Shape Shape() => null;
	}
}
