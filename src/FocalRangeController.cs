/*
 * While focal range mode is on, holding the Camera Value axis widens or narrows the Lens
 * depth-of-field focal range by a constant factor per frame.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class FocalRangeController : MonoBehaviour
{
	public GameObject Lens;
	public float focalRangeStep;
	public object DOFScript;
	
	
	// Constructor - Initializes variables
	public FocalRangeController() => focalRangeStep = 1.1f;
	
	// Runs at the beginning of the game
	public void Start() => DOFScript = Lens.GetComponent(typeof(DepthOfFieldEffect));
	
	
	// Runs every frame, controls the size of the focal range
	public void Update(){
		// Finds the switcher by type name every frame rather than caching it in Start.
		if(RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(this.GetComponent("CameraModeSwitcher"), "focalRangeMode"), true)){
			if(Input.GetAxis("Camera Value") > 0)
				RuntimeServices.SetProperty(DOFScript, "focalRange", RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.GetProperty(DOFScript, "focalRange"), focalRangeStep));
			// Shrinking halts once the range is 2 or less, so it can end slightly under 2, for
			// example 2.1 / 1.1 ≈ 1.91.
			if(Input.GetAxis("Camera Value") < 0) 
				if(RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(DOFScript, "focalRange"), 2)))
					RuntimeServices.SetProperty(DOFScript, "focalRange", RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.GetProperty(DOFScript, "focalRange"), focalRangeStep));
		}
	}
}
