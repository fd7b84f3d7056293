using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FieldOfViewController : MonoBehaviour
{
	public GameObject Lens; // camera
	public int FOVStep;
	public int FOVUpperLimit;
	public int FOVLowerLimit;
	
	// Constructor - initializes variables
	public FieldOfViewController() => FOVStep = 6;
	
	
	// Checks input for every frame, and changes field of view if necessary
	public void Update() {
		
		if(RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(this.GetComponent("CameraModeSwitcher"), "focalLengthMode"), true)){
			// Negative input widens the view. The limit is checked before the step, so the field
			// of view can pass it by up to one step: 58 with limit 60 becomes 64.
			if(Input.GetAxis("Camera Value") < 0 && Lens.camera.fieldOfView < FOVUpperLimit)
				Lens.camera.fieldOfView = Lens.camera.fieldOfView + FOVStep;
			if(Input.GetAxis("Camera Value") > 0 && Lens.camera.fieldOfView > FOVLowerLimit)
				Lens.camera.fieldOfView = Lens.camera.fieldOfView - FOVStep;
		}
		
	}
}
