/*
 * Picks which of four textures to show on the UITexture on this object, based on the active device
 * and screen reported by the retina atlas controller. Start does the choice once. When
 * calculatePixelSize is set, the widget is then resized from the chosen texture in Start and again
 * every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GUITextureResolution : MonoBehaviour {
	public bool calculatePixelSize = false;
	public Texture2D texIphone960X2;
	public Texture2D texIphone1136X2;
	public Texture2D texIpad;
	public Texture2D texIpadX2;
	private UITexture texture;
	private retinaProRuntimeDevice device;
	private retinaProRuntimeScreen screen;
	private static Dictionary<String, int> mx;

	
	// Use this for initialization
	void Start () {
		texture = transform.GetComponent<UITexture> ();
		// Both out values may come back null; the branches below fall back to an @2x texture when
		// they do.
		retinaProAtlasController.sharedInstance.getActiveDevice (out device);
	 	retinaProAtlasController.sharedInstance.getActiveScreen (out screen);

		if (device!=null) {
						// There is no default case, so a device name not listed here leaves
						// whatever texture the UITexture already had.
						switch (device.name) {
						case "iPad@2x":
								texture.mainTexture = texIpadX2;
								break;
						case "iPad":
								texture.mainTexture = texIpad;
								break;
						case "iPhone@2x":
							if(screen != null){

								if(screen.height == 960){
									texture.mainTexture = texIphone960X2;
								}
								else if(screen.height == 1136){
									texture.mainTexture = texIphone1136X2;
								}
								else{
									texture.mainTexture = texIphone1136X2;
								}
							}
							else{
								texture.mainTexture = texIphone1136X2;
							}
							break;
						}
				
				} else {
			// With no active device, the iPad@2x texture is used.
			texture.mainTexture = texIpadX2;
			}
		
		if (calculatePixelSize) {
						CalculatePixelSize ();
				}
	}
	
	// Update is called once per frame
	void Update () {
		if(calculatePixelSize){
			CalculatePixelSize ();
		}
	}

	/// <summary>
	/// Returns without change when no device is active, so Update can call this every frame.
	/// </summary>
	void CalculatePixelSize(){
		if (device != null) {
						// The size is truncated by the int cast: for example, a width of 1024 at
						// pixelSize 0.5 gives 512, and 0.3 gives 307.
						texture.width = (int)(texture.mainTexture.width * device.pixelSize);
						texture.height = (int)(texture.mainTexture.height * device.pixelSize);
				}
	}
}
