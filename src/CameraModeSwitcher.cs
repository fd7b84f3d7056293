/*
 * Tracks which camera setting the shared Camera Value axis adjusts: pressing a mode button sets
 * its own flag true and clears the other three, so at most one flag is true.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CameraModeSwitcher : MonoBehaviour
{
	public object exposureMode;
	public object focalRangeMode;
	public object focalLengthMode;
	public object focalDistanceMode;
	
	// Runs every frame, controls input
	public void Update(){
		if (Input.GetButtonDown("Exposure")) {
			exposureMode = true;
			focalRangeMode = false;
			focalLengthMode = false;
			focalDistanceMode = false;
		}

		if (Input.GetButtonDown("Focal Range")) {
			exposureMode = false;
			focalRangeMode = true;
			focalLengthMode = false;
			focalDistanceMode = false;
		}
		
		if (Input.GetButtonDown("Focal Length")) {
			exposureMode = false;
			focalRangeMode = false;
			focalLengthMode = true;
			focalDistanceMode = false;
		}
		
		// Checked last, so if several mode buttons go down in one frame, Focal Distance wins.
		if (Input.GetButtonDown("Focal Distance")) {
			exposureMode = false;
			focalRangeMode = false;
			focalLengthMode = false;
			focalDistanceMode = true;
		}
	}
}
