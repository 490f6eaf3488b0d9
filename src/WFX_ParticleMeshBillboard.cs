/*
 * Turns the particle renderer's mesh toward the camera about to draw it by rotating the mesh's
 * original vertex positions on each render.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{
	Mesh mesh;
	Vector3[] vertices;
	Vector3[] rvertices;
	
	void Awake()
	{
		// Copying the renderer's mesh means rewriting vertices leaves the source mesh untouched.
		mesh = (Mesh)Instantiate( GetComponent<ParticleSystemRenderer>().mesh );
		GetComponent<ParticleSystemRenderer>().mesh = mesh; 
		
		vertices = new Vector3[mesh.vertices.Length];
		for(int i=0; i < vertices.Length; i++)
		{
			vertices[i] = mesh.vertices[i];	
		}
		
		rvertices = new Vector3[vertices.Length];
	}
	
	void OnWillRenderObject()
	{		
		if(mesh == null || Camera.current == null)
		{
			return;
		}

		Quaternion rot = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
		// Applying the inverse object rotation afterwards cancels the transform's own rotation.
		Quaternion irot = Quaternion.Inverse(transform.rotation);
		
		for(int i=0; i < rvertices.Length; i++)
		{
			// Each frame starts from the vertices saved in Awake, so rotations never accumulate.
			rvertices[i] = rot * vertices[i];
			rvertices[i] = irot * rvertices[i];
		}
		
		mesh.vertices = rvertices;
	}
}
