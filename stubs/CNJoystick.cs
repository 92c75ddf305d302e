// Stand-in for the CNJoystick on-screen joystick (not its code): the host's "Horizontal" and
// "Vertical" axes stand for dragging the stick.
using UnityEngine;

public class CNJoystick : MonoBehaviour
{
	public float xMovement;
	public float yMovement;

	void Update()
	{
		xMovement = Input.GetAxis("Horizontal");
		yMovement = Input.GetAxis("Vertical");
	}
}
