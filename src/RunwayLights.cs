using UnityEngine;

/// <summary>
/// A row of runway lights, one lamp every spacing units between the two ends.
/// </summary>
public class RunwayLights : MonoBehaviour {

	public GameObject lamp;

	public float spacing = 60f;

	/// <summary>
	/// Lays the row from "to" back to "from" and returns the object holding it; its origin is at
	/// "to" and its rotation is the given one.
	/// </summary>
	public GameObject init (Quaternion rotation, Vector3 from, Vector3 to, float length) {

		transform.rotation = rotation;
		transform.position = to;

		int count = Mathf.Max (2, (int) (length / spacing) + 1);

		for (int i = 0; i < count; i++) {

			GameObject light = lamp != null ? Instantiate (lamp) : new GameObject ("Lamp");
			light.name = "Lamp" + i;
			light.transform.position = Vector3.Lerp (to, from, (float) i / (count - 1));
			light.transform.rotation = rotation;
			light.transform.SetParent (transform, true);
			light.SetActive (true);
		}

		return gameObject;
	}
}
