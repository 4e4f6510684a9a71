/*
 * Bakes shadow tints into the mesh's vertex colours once, in a coroutine that yields about every
 * eleven vertices. For each vertex it casts a ray toward the sun. When the ray hits a known
 * triangle, the vertex gets a tint chosen by that triangle's submesh material, and otherwise it
 * stays white. The colours are written back only after every vertex is done.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

public class VertexShadows : MonoBehaviour {
	public Color shadowColor;
	public Color shadowColorTransparencia;
	public Transform sun;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(vcolorize());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}


	IEnumerator vcolorize()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		
		Vector3 sundir = sun.forward;
		Renderer renderer = GetComponent<MeshRenderer>();

		
		Vector3[] vertices = mesh.vertices;
		
		int iterations = 0;
		
		
		Color[] vcolors = new Color[vertices.Length];
		
		
		for (int i=0;i<vertices.Length;i++) 
		{
			RaycastHit rh;
			// The start point is pushed 0.001 along the normal so the ray leaves the vertex's own
			// surface. The ray runs along -sun.forward, which means toward the sun.
			bool hit = Physics.Raycast (transform.TransformPoint(vertices[i]+mesh.normals[i]*0.001f), -sundir, out rh);
			if(hit && rh.triangleIndex!=-1 && rh.triangleIndex*3 < mesh.triangles.Length)
			{
				int t = rh.triangleIndex;
				// The hit triangle index is turned into its three vertex indices through this
				// mesh's triangle array.
				int v0 = mesh.triangles[t*3 + 0];
				int v1 = mesh.triangles[t*3 + 1];
				int v2 = mesh.triangles[t*3 + 2];
				
				int t_mat = -1;
				
				// The submeshes are searched for the first triangle with the same vertex triple,
				// which tells which material covers it.
				for(int s = 0;s< mesh.subMeshCount;s++)
				{
					int[] tri_list = mesh.GetTriangles(s);
					for(int j=0; j<tri_list.Length; j+=3)
					{
						if(tri_list[j] == v0 && tri_list[j+1] == v1 && tri_list[j+2] == v2)
						{
							t_mat = s;
							
							break;
						}
					}
					if(t_mat != -1)
						break;
				}
				
				
				
				if (t_mat != -1 && renderer.materials [t_mat].renderQueue == 2000) {
					// The blend is (angle/180 + normal.z) * 0.5, and Color.Lerp clamps it to the
					// range 0 to 1. For example, angle 90 and z 0 gives 0.25.
					vcolors [i] = Color.Lerp (Color.white, shadowColor, (Vector3.Angle (mesh.normals [i], sundir) / 180 + mesh.normals [i].z) * 0.5f);
				} else {
					vcolors [i] = Color.Lerp (Color.white, shadowColorTransparencia, (Vector3.Angle (mesh.normals [i], sundir) / 180 + mesh.normals [i].z) * 0.5f);
				}
			}
			else
			{
				vcolors [i] = Color.white;
			}
			
			if(iterations>10)
			{
				iterations = 0;
				yield return null;
			}
			iterations++;
		}
		
		mesh.colors = vcolors;
	}
}
