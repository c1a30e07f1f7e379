/*
 * Animates a lightning strip: every 0.1 seconds it rebuilds a quad between pos[0] and pos[1] and
 * moves its UVs to the next of six horizontal texture bands, wrapping from band 5 back to 0.
 */
using UnityEngine;

public class lightning : MonoBehaviour {
	
	public Transform[] pos;
	float t;
	public int index;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void ChangeSprite () {
		// Reading MeshFilter.mesh gives the filter its own mesh instance, so the previous one is
		// destroyed before a new mesh replaces it each frame step.
		Destroy (GetComponent<MeshFilter> ().mesh);
		Mesh mesh = new Mesh ();
		GetComponent<MeshFilter> ().mesh = mesh;
		Vector2[] uvs = new Vector2[4];
		Vector3[] newVertices = new Vector3[4];

		// Two triangles, 0-1-2 and 1-3-2, cover the four corners.
		int[] triangles = new int[6] { 0, 1, 2, 1, 3, 2 };
		Vector3[] normals = new Vector3[4];
		// The quad is 2 units wide in x and reaches 1 unit in z beyond each endpoint.
		newVertices [0] = pos [0].position + new Vector3 (-1, 0, 1);
		newVertices [1] = pos [0].position + new Vector3 (1, 0, 1);
		newVertices [2] = pos [1].position + new Vector3 (-1, 0, -1);
		newVertices [3] = pos [1].position + new Vector3 (1, 0, -1);
		normals [0] = new Vector3 (0, 1, 0);
		normals [1] = new Vector3 (0, 1, 0);
		normals [2] = new Vector3 (0, 1, 0);
		normals [3] = new Vector3 (0, 1, 0);
		// Each band is 1/6 of the texture in height; for example, index 2 uses v from 0.333 to
		// 0.5.
		uvs [2] = new Vector2 (0, 0.16666667f * (index + 1));
		uvs [3] = new Vector2 (1, 0.16666667f * (index + 1));
		uvs [0] = new Vector2 (0, 0.16666667f * (index + 0));
		uvs [1] = new Vector2 (1, 0.16666667f * (index + 0));
		
		mesh.vertices = newVertices;
		mesh.uv = uvs;
		mesh.normals = normals;
		mesh.triangles = triangles;
	}
	
	void Update () {
		t += Time.deltaTime;
		if(t > 0.1f) {
			t = 0;
			index++;
			if(index > 5) {
				index = 0;
			}
			ChangeSprite();
		}
	}
}
