/*
 * Builds city blocks from Unity's cube primitive. CreateCube places, scales, rotates and randomly
 * textures a cube from the static listOfMaterials, which must be filled before any call. It then
 * rewrites the cube's UVs so wall textures repeat with height, marks the cube static, sets its
 * layer and removes its box collider.
 */
using UnityEngine;

public class CreateMesh : MonoBehaviour {
	public static Material[] listOfMaterials;

	public static GameObject CreateCube(string name, Vector3 currentPosition, Vector3 currentScale, Transform parent, float rotation, int layer) {
		GameObject meshObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
		meshObject.transform.parent = parent;
		meshObject.name = name;
		meshObject.transform.position = currentPosition;

		// Height is randomized between y-0.5 and y+1.5; e.g. a requested 10 becomes a value
		// between 9.5 and 11.5.
		currentScale.y = Random.Range(currentScale.y - 0.5f, currentScale.y + 1.5f);

		meshObject.transform.localScale = currentScale;
		meshObject.transform.localEulerAngles = new Vector3(meshObject.transform.localEulerAngles.x, rotation, meshObject.transform.localEulerAngles.z);

		// The integer Random.Range excludes its upper bound, so every material index can be
		// picked.
		meshObject.GetComponent<Renderer>().material = listOfMaterials[Random.Range(0, listOfMaterials.Length)];

		Vector3 offset = meshObject.transform.localPosition;
		offset.y += meshObject.transform.localScale.y / 2f;

		MeshFilter mf = meshObject.GetComponent<MeshFilter>();
		// Reading MeshFilter.mesh gives this object its own mesh instance, so the UV edits below
		// do not alter the shared cube mesh.
		Mesh mesh = mf.mesh;


		// mesh.uv returns an array copy; edits take effect only when it is assigned back below.
		Vector2[] uv = mesh.uv;
		float tamanhoPiso = 25f;

		
		// Wall v-coordinates equal height divided by 25 units per floor, so a 50-unit-tall block
		// repeats the texture twice vertically.
		currentScale.y /= tamanhoPiso;


		//primeiro 0=frente 1=esquerda 2=direita 3=costas 4=cima 5=baixo
		//frente
		uv [0] = new Vector2 (0.0f, 0.0f);
		uv [1] = new Vector2 (0.5f, 0.0f);
		uv [2] = new Vector2 (0.0f, currentScale.y);
		uv [3] = new Vector2 (0.5f, currentScale.y);
		
		//direita
		uv [8] = new Vector2 (1f, 1f);
		uv [4] = new Vector2 (1.0f, 0.0f);
		uv [5] = new Vector2 (0.5f, 0.0f);
		uv [9] = new Vector2 (0.5f, 1f);
		uv [10] = new Vector2 (0.5f, currentScale.y);
		


		
		//esquerda
		uv [6] = new Vector2 (0.5f, 0.0f);
		uv [7] = new Vector2 (0.0f, 0.0f);
		uv [11] = new Vector2 (0.0f, currentScale.y);

		uv [12] = new Vector2 (1.0f, 0.0f);
		uv [13] = new Vector2 (1.0f, 1.0f);
		uv [14] = new Vector2 (0.5f, 1.0f);

		//costas
		uv [15] = new Vector2 (0.0f, 0.0f);
		uv [16] = new Vector2 (0.0f, 0.0f);
		uv [17] = new Vector2 (0.0f, currentScale.y);
		uv [18] = new Vector2 (0.5f, currentScale.y);

		//cima
		uv [19] = new Vector2 (0.5f, 0.0f);

		//baixo
		uv [20] = new Vector2 (0.0f, 0.0f);
		uv [21] = new Vector2 (0.0f, currentScale.y);
		uv [22] = new Vector2 (0.5f, currentScale.y);
		uv [23] = new Vector2 (0.5f, 0.0f); 


		mesh.uv = uv;
		
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();
		
		meshObject.isStatic = true;
		meshObject.layer = layer;
		

		BoxCollider tempBoxColider = meshObject.GetComponent<BoxCollider>();
		Destroy(tempBoxColider);

		return meshObject;
	}

	/// <summary>
	/// Shifts every vertex by offset transformed through the matrix's rotation and scale
	/// (MultiplyVector ignores translation), then recomputes bounds.
	/// </summary>
	private static void MoveMesh(ref Mesh mesh, Vector3 offset, Matrix4x4 matrix) {
		Vector3[] vertices = mesh.vertices;
		
		for(int i = 0; i < mesh.vertexCount; i++) {
			vertices[i] += matrix.MultiplyVector(offset);
		}
		
		mesh.vertices = vertices;
		mesh.RecalculateBounds();
	}


}
