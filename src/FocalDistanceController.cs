/*
 * While focal distance mode is on in the CameraModeSwitcher on this object, holding the Camera
 * Value axis scales the Lens depth-of-field focal distance by a constant factor each frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FocalDistanceController : MonoBehaviour
{
	public GameObject Lens;
	public float focalDistanceStep;
	public object DOFScript;
	public object CIScript;
	
	
	// Constructor - initializes variables
	public FocalDistanceController() => focalDistanceStep = 1.1f;
	
	// Runs at the beginning of the game
	public void Start(){
		// Declaration of Script objects
		DOFScript = Lens.GetComponent(typeof(DepthOfFieldEffect));
		CIScript = transform.GetComponent("CameraModeSwitcher");
	}
	
	
	// Updates the focus distance of the camera
	public void Update(){
		
		if(RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(CIScript, "focalDistanceMode"), true)) {
			// Multiplying every frame makes the change geometric: starting from 10, one frame
			// gives 11 and two give 12.1.
			if(Input.GetAxis("Camera Value") > 0)
				RuntimeServices.SetProperty(DOFScript, "focalDistance", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(DOFScript, "focalDistance"), focalDistanceStep));
			// Division stops once the distance is 2 or less, so it can dip just under 2 (2.1 / 1.1
			// ≈ 1.91).
			if(Input.GetAxis("Camera Value") < 0) 
				if(RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(DOFScript, "focalDistance"), 2)))
					RuntimeServices.SetProperty(DOFScript, "focalDistance", RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(DOFScript, "focalDistance"), focalDistanceStep));
		}

		
	}
}
