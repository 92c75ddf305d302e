// Stand-in for the RCC car physics package, not rebuilt: it holds the steering setting the game sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool useAccelerometerForSteer;
}
