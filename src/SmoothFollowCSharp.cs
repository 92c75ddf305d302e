using UnityEngine;

/// <summary>
/// Chase camera: it keeps distance behind the target and height above it, easing yaw and height
/// toward the target each frame.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	public GameObject[] AnimalTargets;
	public int count;
	// The distance in the x-z plane to the target
	public float distance = 6.0f;
	// the height we want the camera to be above the target
	public float height = 1.5f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Place the script in the Camera-Control group in the component menu
	
	[AddComponentMenu("Camera-Control/Smooth Follow")]
	void Start() {

	}
	
	void LateUpdate  ()  {

		if( ! target ){
			return;
		} 
		
		// Early out if we don't have a target
		
		
		// Calculate the current rotation angles
		 float wantedRotationAngle = target.eulerAngles.y;
		 float wantedHeight = target.position.y + height;
		 
		float currentRotationAngle = transform.eulerAngles.y;
		 float currentHeight = transform.position.y;
		
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Distance is applied without damping, so changing it makes the camera jump straight to
		// the new range.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x , currentHeight , transform.position.z);
		
		
		// Always look at the target
		transform.LookAt (target);
	}


	/// <summary>
	/// Each call enables the next animal's AnimalController, retags it "MudLarge" and follows it.
	/// AnimalTargets needs an entry for every call.
	/// </summary>
	public void Animals()
	{
		
			AnimalTargets[count].transform.GetComponent<AnimalController>().enabled = true;
			AnimalTargets[count].transform.tag = "MudLarge";
		target = AnimalTargets [count].transform;

		count++;

	}

}
