using UnityEngine;

/// <summary>
/// Trigger on the Wheel layer that marks its wheel as grounded.
/// </summary>
public class TGGroundCheck : MonoBehaviour
{
	public TGNovaWheel wheel;

	// Use this for initialization
	void Start()
	{
		int layerId = LayerMask.NameToLayer("Wheel");

        gameObject.layer = layerId;
	}

	private void OnTriggerEnter(Collider other)
	{
		// No counting: leaving any collider ungrounds the wheel even while it still touches
		// another.
		wheel.isGrounded = true;
	}
	private void OnTriggerExit(Collider other)
	{
		wheel.isGrounded = false;
	}
}
