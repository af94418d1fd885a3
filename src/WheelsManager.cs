using UnityEngine;

/// <summary>
/// The aircraft is on the ground while any of its wheels is.
/// </summary>
public class WheelsManager : MonoBehaviour {

	TGNovaWheel[] wheels;

	void Awake () {
		wheels = GetComponentsInChildren<TGNovaWheel>();
	}

	public bool isGrounded () {
		if (wheels == null) {
			wheels = GetComponentsInChildren<TGNovaWheel>();
		}

		// Wheels removed with their gear (the hangar's copy) count as not grounded.
		for (int i = 0; i < wheels.Length; i++) {
			if (wheels[i] != null && wheels[i].isGrounded) {
				return true;
			}
		}
		return false;
	}
}
