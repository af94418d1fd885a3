using UnityEngine;

/// <summary>
/// Small shared helpers: clamping, placing an instance under a parent, and the volume of a mesh.
/// </summary>
public class TGStaticsAndTools {

	/// <summary>
	/// value limited to min..max, both ends included.
	/// </summary>
	public static float clamp(float value, float min, float max) {
		return (value <= min) ? min : (value >= max) ? max : value;
	}

	/// <summary>
	/// An instance of prefab under parent (none: at the scene root) at its local zero, turned as the
	/// parent is.
	/// </summary>
	public static GameObject InstantiateAtZero(GameObject prefab, Transform parent) {
		GameObject instance = Object.Instantiate(prefab);

		instance.transform.SetParent(parent, false);
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localRotation = Quaternion.identity;

		return instance;
	}

	/// <summary>
	/// Volume of a closed mesh as transform scales and turns it: the signed volumes of the
	/// tetrahedra that each triangle makes with the pivot, summed.
	/// </summary>
	public static float VolumeOfMesh(Mesh mesh, Transform transform) {
		Vector3[] vertices = mesh.vertices;
		int[] triangles = mesh.triangles;
		Vector3 pivot = transform.position;
		float volume = 0;

		for (int i = 0; i + 2 < triangles.Length; i += 3) {
			Vector3 a = transform.TransformPoint(vertices[triangles[i]]) - pivot;
			Vector3 b = transform.TransformPoint(vertices[triangles[i + 1]]) - pivot;
			Vector3 c = transform.TransformPoint(vertices[triangles[i + 2]]) - pivot;

			volume += a.x * (b.y * c.z - b.z * c.y) - a.y * (b.x * c.z - b.z * c.x) + a.z * (b.x * c.y - b.y * c.x);
		}

		return Mathf.Abs(volume / 6f);
	}
}
