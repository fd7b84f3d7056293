using System;
using UnityEngine;

[System.Serializable]
public class Lighting : MonoBehaviour
{
	public Light[] lights; // the level's lights
	public int globalLevel; // stops above or below the level's standard
	public float lightStep;
	float[] standardIntensity;
	
	// Constructor - initializes variables
	public Lighting() => lightStep = 1.1f;
	
	// Runs at the beginning of the game, keeps each light's intensity as the level's standard
	public void Start(){
		standardIntensity = new float[lights.Length];
		for(int i = 0; i < lights.Length; i++)
			standardIntensity[i] = lights[i].intensity;
	}
	
	public void stopUp(){
		globalLevel = globalLevel + 1;
		setLights();
	}
	
	public void stopDown(){
		globalLevel = globalLevel - 1;
		setLights();
	}
	
	public void resetToLevelStandard(){
		globalLevel = 0;
		setLights();
	}
	
	// Every light gets its standard intensity times lightStep to the power of globalLevel
	void setLights(){
		for(int i = 0; i < lights.Length; i++)
			lights[i].intensity = standardIntensity[i] * (float)Math.Pow(lightStep, globalLevel);
	}
}
