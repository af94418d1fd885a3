// Stand-in for UnityEngine.RaycastHit (Unity is not here): what Physics.Raycast found.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal Vector3 m_Point, m_Normal;
		internal float m_Distance;
		internal Collider m_Collider;

		public Vector3 point => m_Point;
		public Vector3 normal => m_Normal;
		public float distance => m_Distance;
		public Collider collider => m_Collider;
		public Transform transform => m_Collider != null ? m_Collider.transform : null;
	}
}
