using UnityEngine;

/// <summary>
/// Whether the thrust reversers are out; the facade sets them with a throttle below zero.
/// </summary>
public class ReverseManager : MonoBehaviour {

	public bool reverseOn;

	public void setReverseStatus(bool status) {
		reverseOn = status;
	}
}
