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

	// The colliders the wheel touches: it stays grounded while it touches any.
	int touching;

	private void OnTriggerEnter(Collider other)
	{
		touching++;
		wheel.isGrounded = true;
	}
	private void OnTriggerExit(Collider other)
	{
		wheel.isGrounded = --touching > 0;
	}
}
