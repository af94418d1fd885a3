using UnityEngine;

/// <summary>
/// Draws a flight's route between two airports as the points of a LineRenderer.
/// </summary>
public class TGDrawRoute : MonoBehaviour {

	public int segments = 30;

	// How high the middle of an arched route rises, as a part of its length.
	public float arcHeight = 0.15f;

	private LineRenderer line;

	public void Initialize () {

		line = GetComponent<LineRenderer> ();
		line.positionCount = 0;
	}

	/// <summary>
	/// Straight route from one airport to the other, arched upward when arc is true.
	/// </summary>
	public void UpdateRoute (Transform from, Transform to, bool arc) {

		line.positionCount = segments + 1;
		addLeg (from.position, to.position, arc ? arcHeight : 0, 0);
	}

	/// <summary>
	/// Route from one airport to the other through the aircraft's marker.
	/// </summary>
	public void UpdateRoute (Transform from, Transform to, Transform airplane) {

		line.positionCount = segments * 2 + 1;
		addLeg (from.position, airplane.position, 0, 0);
		addLeg (airplane.position, to.position, 0, segments);
	}

	private void addLeg (Vector3 a, Vector3 b, float height, int first) {

		float rise = Vector3.Distance (a, b) * height;

		for (int i = 0; i <= segments; i++) {

			float t = (float) i / segments;
			line.SetPosition (first + i, Vector3.Lerp (a, b, t) + Vector3.up * (rise * 4f * t * (1f - t)));
		}
	}
}
