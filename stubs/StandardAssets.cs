// Stand-ins for the third-party image effects and character assets that the scripts look up: only
// the members that are read or set. Nothing is drawn and nothing moves.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
	public int blurIterations;
}

public class DepthOfFieldEffect : MonoBehaviour
{
	public float focalDistance;
	public float focalRange;
}

public class MouseLook : MonoBehaviour
{
	public float sensitivityX;
	public float sensitivityY;
}

public class PlatformCharacterController : MonoBehaviour
{
	public GameObject usingCamera;
	public bool defaultIsWalk;
}

public class NormalCharacterMotor : MonoBehaviour
{
	public float maxRotationSpeed;
}
