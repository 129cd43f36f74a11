// Stand-in for the vehicle-controller asset (RCC): its settings and car controller, with the
// members that src/ calls. No driving is simulated.
using UnityEngine;

public class RCC_Settings
{
	public static RCC_Settings instance = new RCC_Settings ();
	public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canControl = true;
}
