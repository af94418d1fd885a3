// Registers every scene and prefab that the host builds in code.
public static class Scenes
{
	public static void Register ()
	{
		// The project's physics settings: the wheels' ground checks meet the ground, not the city's
		// building triggers and the sphere that follows the aircraft through them.
		UnityEngine.Physics.IgnoreLayerCollision (UnityEngine.LayerMask.NameToLayer ("Wheel"), UnityEngine.LayerMask.NameToLayer ("Buildings"));
		ToolsScenes.Register ();
		MenuScenes.Register ();
		GameScenes.Register ();
	}
}
