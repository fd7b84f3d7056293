using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class ExposureController : MonoBehaviour
{
	public GameObject controlSystem;
	public GameObject cam;
	/// <summary>
	/// Held as object and used through late-bound calls, so the member names used here must match
	/// those on Lighting and GlowEffect.
	/// </summary>
	public object LC_Script;
	public object G_Script;
	
	// Runs at the beginning of game
	public void Start(){
		// Declaration of Script objects
		LC_Script = controlSystem.GetComponent(typeof(Lighting));
		G_Script = cam.GetComponent(typeof(GlowEffect));
	}

	// Runs every frame, controls the overall exposure level of the scene and the 'brightness' glow
	public void Update() {
		// Acts only while exposureMode is exactly true.
		if(RuntimeServices.EqualityOperator(RuntimeServices.GetProperty(this.GetComponent("CameraModeSwitcher"), "exposureMode"), true)){
			// Input for changing the global light level
			if(Input.GetAxis("Camera Value") > 0) {
				UnityRuntimeServices.Invoke(LC_Script, "stopUp", new object[0], typeof(MonoBehaviour));
				// Glow rises only while the global light level is not negative, by one blur
				// iteration per frame with no upper cap.
				if(RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", RuntimeServices.GetProperty(LC_Script, "globalLevel"), 0)))
					RuntimeServices.SetProperty(G_Script, "blurIterations", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.GetProperty(G_Script, "blurIterations"), 1));
			}

			if(Input.GetAxis("Camera Value") < 0) {
				UnityRuntimeServices.Invoke(LC_Script, "stopDown", new object[0], typeof(MonoBehaviour));
				// Glow falls one iteration per frame but never below zero.
				if(RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.GetProperty(G_Script, "blurIterations"), 0)))
					RuntimeServices.SetProperty(G_Script, "blurIterations", RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(G_Script, "blurIterations"), 1));
			}
		}
	}
}
