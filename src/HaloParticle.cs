/*
 * Keeps a halo sprite just in front of its parent, facing the first camera, and pulses its scale
 * between minScale and maxScale.
 */
using UnityEngine;

public class HaloParticle : MonoBehaviour {
	
	Transform halo;
	Transform father;
	Transform cameraTr;
	public float minScale = 1f;
	public float maxScale = 2f;
	bool scaleHalo = true;
	
	void Start () {
		halo = transform;
		father = halo.parent;
		cameraTr = Camera.allCameras[0].transform;
	}
	
	void Update () {
		// Moves 0.5 units past the parent along the line from the camera.
		halo.position = father.position + (father.position - cameraTr.position).normalized * 0.5f;
		halo.LookAt (cameraTr.position);
		
		// Moves 5% of the way toward the target each frame, so the speed depends on frame rate.
		halo.localScale = Vector3.Lerp (halo.localScale
		                                , scaleHalo ? Vector3.one*maxScale : Vector3.one*minScale 
		                                , 0.05f);
		// Flips the target once the scale comes within 0.1 of either limit.
		if (halo.localScale.x < minScale + 0.1f || halo.localScale.x > maxScale - 0.1f) {
			scaleHalo = !scaleHalo;
		}
	}
}
