using UnityEngine;

public class RotateAroundCenter : MonoBehaviour {
	public Vector3 directionAndMagnitude;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Values are degrees per second per axis, so speed does not depend on frame rate.
		transform.Rotate(directionAndMagnitude * Time.deltaTime);
	}
}
