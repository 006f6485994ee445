using UnityEngine;

public class RandomMesh : MonoBehaviour
{
	public Mesh[] meshes;

	/// <summary>
	/// Randomize the mesh
	/// </summary>
	void Awake()
	{
		// Random.Range with ints excludes the max, so every index is valid; an empty array throws.
		gameObject.GetComponent <MeshFilter>().mesh = meshes[Random.Range(0, meshes.Length)];
	}
}
