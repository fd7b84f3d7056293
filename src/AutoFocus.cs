using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class AutoFocus : MonoBehaviour
{
	public GameObject mainCam;
	public float focusDistance;

	// Updates every frame.
	public void Update()
	{
		// If the main camera is turned on...
		if(mainCam.camera.enabled == true){
			var ray1 = mainCam.camera.ScreenPointToRay(Input.mousePosition);
			var hit1 = new RaycastHit();

			// Create a ray that originates from the main camera.
			var aimed = Physics.Raycast(ray1, out hit1);

			// Aim the camera's forward axis in that direction.
			if(aimed) transform.LookAt(hit1.point);
			
			// Cast again from this object along its new forward axis, so focus uses this object's
			// own distance to the hit, up to 10000 units.
			var ray2 = new Ray(transform.position, transform.forward);
			var hit2 = new RaycastHit();
			if(aimed && Physics.Raycast(ray2, out hit2, 10000)){
				RuntimeServices.SetProperty(transform.GetComponent("DepthOfFieldEffect"), "focalDistance", hit2.distance);
				// The in-focus range grows with distance: a hit at 20 units gives a range of 30.
				RuntimeServices.SetProperty(transform.GetComponent("DepthOfFieldEffect"), "focalRange", hit2.distance * 1.5f);
			}
			else {
				// Nothing under the pointer or nothing hit within 10000 units, so fixed focus values are used instead.
				RuntimeServices.SetProperty(transform.GetComponent("DepthOfFieldEffect"), "focalDistance", 650);
				RuntimeServices.SetProperty(transform.GetComponent("DepthOfFieldEffect"), "focalRange", 2500);
			}
		}
	}
}
