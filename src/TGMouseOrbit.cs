using UnityEngine;

/// <summary>
/// Camera view that circles the aircraft: a mouse drag turns it round, sumFirstDistance moves it
/// nearer or farther than where it started.
/// </summary>
public class TGMouseOrbit : MonoBehaviour {

	public Transform target;

	public float sumFirstDistance;

	public float speed = 0.3f;
	public float minY = -20f;
	public float maxY = 80f;

	private float firstDistance;
	private float angleX;
	private float angleY;

	private bool dragging;
	private Vector3 lastMouse;

	void Start () {

		if (target == null) {
			target = transform.root;
		}

		// Starts from where the view was placed: its distance and angles round the target.
		Vector3 offset = transform.position - target.position;
		firstDistance = offset.magnitude;

		if (firstDistance > 0) {
			angleX = Mathf.Atan2 (-offset.x, -offset.z) * Mathf.Rad2Deg - target.eulerAngles.y;
			angleY = Mathf.Asin (offset.y / firstDistance) * Mathf.Rad2Deg;
		}
	}

	void LateUpdate () {

		if (target == null || target == transform) {
			return;
		}

		// Only the view holding the game camera answers the drag.
		if (Input.GetMouseButton (0) && GetComponentInChildren<TGGameCamera> () != null) {

			if (dragging) {
				Vector3 delta = Input.mousePosition - lastMouse;
				angleX += delta.x * speed;
				angleY = Mathf.Clamp (angleY - delta.y * speed, minY, maxY);
			}

			dragging = true;
			lastMouse = Input.mousePosition;

		} else {
			dragging = false;
		}

		float distance = Mathf.Max (firstDistance + sumFirstDistance, 0.1f);
		Quaternion rotation = Quaternion.Euler (angleY, target.eulerAngles.y + angleX, 0);

		transform.position = target.position + rotation * new Vector3 (0, 0, -distance);
		transform.rotation = rotation;
	}
}
