// Stand-in for UnityEngine.QueryTriggerInteraction (Unity is not here): whether raycasts hit triggers.
namespace UnityEngine
{
	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
}
