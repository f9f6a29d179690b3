/*
 * Merges several meshes into one skinned mesh drawn by a single SkinnedMeshRenderer with one
 * material. Each source mesh becomes a bone bound to its own transform, so the pieces still follow
 * their original objects. A first pass sums vertex, normal, triangle and UV counts to size the
 * arrays; a second pass copies data in and disables the old renderers.
 */
using UnityEngine;

public class MeshMerger : MonoBehaviour
{
	public MeshFilter[] meshFilters;
	public Material material;

	void Start () {

		// An empty list means every MeshFilter on this object and its children gets merged.
		if(meshFilters.Length == 0)
		{
			Component[] componentMeshFilters = GetComponentsInChildren(typeof(MeshFilter));
			meshFilters = new MeshFilter[componentMeshFilters.Length];

			int meshCount = 0;
			foreach (Component component in componentMeshFilters)
			{
				meshFilters[meshCount++] = (MeshFilter)component;
			}
		}
		int vertexCount = 0;
		int normCount = 0;
		int triCount = 0;
		int uvCount = 0; 

		foreach (MeshFilter meshFilter in meshFilters)
		{
			vertexCount += meshFilter.mesh.vertices.Length;
			normCount += meshFilter.mesh.normals.Length;
			triCount += meshFilter.mesh.triangles.Length;
			uvCount += meshFilter.mesh.uv.Length;
			
			// When no material is assigned, the first source renderer's material is used for the
			// whole merged mesh.
			if(material == null)
			{
				material = meshFilter.gameObject.renderer.material;
			}

		}

		Vector3[] verts = new Vector3[vertexCount];
		Vector3[] norms = new Vector3[normCount];
		Transform[] bones = new Transform[meshFilters.Length];
		Matrix4x4[] bindPoses = new Matrix4x4[meshFilters.Length];
		BoneWeight[] weights = new BoneWeight[vertexCount];
		var tris = new int[triCount];
		Vector2[] uvs = new Vector2[uvCount];

		int index = 0;
		int norm = 0;
		int tri = 0;
		int uv = 0;
		int bone = 0;
		//combine attributes
		foreach (MeshFilter meshFilter in meshFilters)
		{
			foreach (int t in meshFilter.mesh.triangles)
			{
				// Indices are shifted by index, the number of vertices already copied, before the
				// vertex loop below advances it; after a 4-vertex mesh, the next mesh's index 0
				// becomes 4.
				tris[tri++] = t + index;

			}
			// An identity bind pose, with each vertex weighted fully to its own mesh's bone, means
			// vertices stay in that transform's local space.
			bones[bone] = meshFilter.transform;
			bindPoses[bone] = Matrix4x4.identity;

			foreach(Vector3 vertex in meshFilter.mesh.vertices)
			{
				weights[index].weight0 = 1f;
				weights[index].boneIndex0 = bone;
				verts[index++] = vertex;
			}
			foreach (Vector3 normal in meshFilter.mesh.normals)
			{
				norms[norm++] = normal;
			}
			foreach (Vector2 uvPoint in meshFilter.mesh.uv)
			{
				uvs[uv++] = uvPoint;
			}
			bone++;
			//disable the old mesh renderers
			MeshRenderer oldMeshRenderer = meshFilter.gameObject.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
			if(oldMeshRenderer){
				oldMeshRenderer.enabled = false;
			}
		}

		//add and update the mesh
		Mesh mesh = new Mesh ();
		mesh.name = this.gameObject.name;
		mesh.vertices = verts;
		mesh.normals = norms;
		mesh.boneWeights = weights;
		mesh.uv = uvs;
		mesh.triangles = tris;
		mesh.bindposes = bindPoses;

		SkinnedMeshRenderer renderer = gameObject.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
		renderer.sharedMesh = mesh;
		renderer.bones = bones;
		this.renderer.material = material;
	}
}
