/*
 * While Camera Flash is held and Main Camera is enabled, the light flips between 0 and 1 each
 * frame; otherwise it is off.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LightFlash : MonoBehaviour
{
	public Light parentLight;
	
	// Updates every frame, controls input
	public void Update() {
		if(Input.GetButton("Camera Flash") && GameObject.Find("Main Camera").camera.enabled) {
			if (parentLight.intensity == 1)
				parentLight.intensity = 0;
			else
				parentLight.intensity = 1;
		}
		else 
			parentLight.intensity = 0;
	}
}
