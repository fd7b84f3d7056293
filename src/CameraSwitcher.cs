/// <summary>
/// Switches the view between two cameras when the "Switch Camera" button is pressed, and
/// reconfigures the character's controller, motor, camera mouse look and terrain lighting to match
/// the active camera. Start fetches the Lighting component and the terrain once, then puts the
/// scene into the camera2 setup. Update reads camera1's enabled flag to decide which setup to apply
/// next, so that flag is the only record of the current mode. Components are looked up by string
/// name and their members set through late-bound runtime calls, so a misspelled component or
/// property name only fails when that line runs.
/// </summary>
[System.Serializable]
public class CameraSwitcher : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject camera1;
    public UnityEngine.GameObject camera2;
    public UnityEngine.GameObject MainChar;
    
    // Put the control system here
    public UnityEngine.GameObject controlSystem;
    
    // Script object for lighting
    public object LC_Script;
    
    /// <summary>
    /// Holds the Terrain component of the object named "TempTerrain" and is the target of the
    /// lighting changes in both modes.
    /// </summary>
    public object TerrainScript;
    
    public void Start()
    {
        // Set up script and objects
        LC_Script = controlSystem.GetComponent(typeof(Lighting));
        // If no active object is named "TempTerrain", Find returns null and this line throws, so
        // the rest of Start does not run.
        TerrainScript = UnityEngine.GameObject.Find("TempTerrain").GetComponent(typeof(UnityEngine.Terrain));
        // Start leaves camera2 active, so the first "Switch Camera" press takes the else branch in
        // Update.
        camera1.camera.enabled = false;
        camera2.camera.enabled = true;
        // Use first person camera & modifications
        Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "usingCamera", camera2);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "enabled", true);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "defaultIsWalk", true);
        // The camera2 setup uses a rotation speed of 13, and the camera1 setup uses 135.
        Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("NormalCharacterMotor"), "maxRotationSpeed", 13);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(camera2.GetComponent("MouseLook"), "enabled", true);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(TerrainScript, "lighting", UnityEngine.TerrainLighting.Lightmap);
    }
    
    public void Update()
    {
        // GetButtonDown is true only on the frame the button goes down, so holding it switches
        // once.
        if (UnityEngine.Input.GetButtonDown("Switch Camera")) {
            // Switch Camera If "Switch Camera" is Pressed
            if (camera1.camera.enabled) {
                // This is Camera 1.
                // Set up script and objects
                camera1.camera.enabled = false;
                // Repeats Start's camera2 setup, apart from enabling the controller, which Start
                // already did.
                camera2.camera.enabled = true;
                // Use first person camera & modifications
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "usingCamera", camera2);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("NormalCharacterMotor"), "maxRotationSpeed", 13);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "defaultIsWalk", true);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(camera2.GetComponent("MouseLook"), "enabled", true);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(TerrainScript, "lighting", UnityEngine.TerrainLighting.Lightmap);
            }
            else {
                // This is Camera 2.
                // Set up script and objects
                camera1.camera.enabled = true;
                camera2.camera.enabled = false;
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "usingCamera", camera1);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("NormalCharacterMotor"), "maxRotationSpeed", 135);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(MainChar.GetComponent("PlatformCharacterController"), "defaultIsWalk", false);
                Boo.Lang.Runtime.RuntimeServices.SetProperty(camera2.GetComponent("MouseLook"), "enabled", false);
                // Terrain lighting is Pixel with camera1 and Lightmap with camera2.
                Boo.Lang.Runtime.RuntimeServices.SetProperty(TerrainScript, "lighting", UnityEngine.TerrainLighting.Pixel);
                // Only the switch to camera1 calls resetToLevelStandard on the Lighting component;
                // switching back to camera2 does not.
                UnityScript.Lang.UnityRuntimeServices.Invoke(LC_Script, "resetToLevelStandard", new object[0], typeof(UnityEngine.MonoBehaviour));
            }
        }
    }
    }
