using System;
using UnityEngine;

[System.Serializable]
public class GUI3D : MonoBehaviour
{
	public GameObject cam; // the camera whose view is taken
	
	// Renders the camera's view into a new texture and shows it on this panel, in place of the last picture
	public void renderToGUI3D(){
		var picture = new RenderTexture(Screen.width, Screen.height, 24);
		cam.camera.targetTexture = picture;
		cam.camera.Render();
		cam.camera.targetTexture = null;
		renderer.material.mainTexture = picture;
	}
}
