/// <summary>
/// Lowers mouse-look sensitivity to 0.8 on both axes while the right mouse button is held and
/// restores 15 on release. Each "Shutter" press renders to the 3D GUI panel and uses up one unit of
/// film, until filmLeft reaches zero. It needs a MouseLook component on the same object.
/// </summary>
[System.Serializable]
public class TakePicture : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// With the default of 10, the first ten shutter presses render and every later press does
    /// nothing.
    /// </summary>
    public int filmLeft = 10;
    
    public object script;
    
    // The '3D' GUI 3D object
    public UnityEngine.GameObject Gui3DPanel;
    
    public void Start()
    {
        script = this.GetComponent(typeof(MouseLook));
        Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityX", 15);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityY", 15);
    }
    
    public void Update()
    {
        // On the release frame GetMouseButton is already false, so the reset to 15 is not
        // overridden.
        if (UnityEngine.Input.GetMouseButtonUp(1)) {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityX", 15);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityY", 15);
        }
        // If pressing the second mouse button
        if (UnityEngine.Input.GetMouseButton(1)) {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityX", 0.8F);
            Boo.Lang.Runtime.RuntimeServices.SetProperty(script, "sensitivityY", 0.8F);
        }
        // If pressing one of the shutter buttons
        if (UnityEngine.Input.GetButtonDown("Shutter")) {
            if (!(filmLeft < 1)) {
                UnityScript.Lang.UnityRuntimeServices.Invoke(Gui3DPanel.GetComponent("GUI3D"), "renderToGUI3D", new object[0], typeof(UnityEngine.MonoBehaviour));
                // The decrement comes after the render call.
                filmLeft = filmLeft - 1;
            }
        }
    }
    }
