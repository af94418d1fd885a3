// Stand-in for UnityEngine.ForceMode (Unity is not here): how Rigidbody.AddForce/AddTorque apply.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
}
