using UnityEngine;
using System.Collections;

public class StrayAnimalController : MonoBehaviour {

	RaycastHit hit;

	public Vector3 centreofMass;
	int n = 3;
    // Use this for initialization
    void Start () {
		StartCoroutine ("Delay");
    }

	void Update(){
		// The centre of mass is reapplied every frame.
		GetComponent<Rigidbody>().centerOfMass = centreofMass;

			// n picks the state. 1 runs forward at 5 units/s, and 2 walks at 1 unit/s while
			// turning 0.5° per frame. 3 idles, which is the start state, and 4 eats.
			if(n ==1){
			GetComponent<Animation>().Play("run");

			transform.Translate (0f, 0f, 5f * Time.deltaTime);
			}
			if(n ==2){
			GetComponent<Animation>().Play("walk");
				transform.Rotate (0f, .5f, 0f);
				transform.Translate (0f, 0f, 1f * Time.deltaTime);

			}
			if(n ==3){
			GetComponent<Animation>().Play("idle");
			}

			if(n ==4){
			GetComponent<Animation>().Play("eat");
			}			
	}

	IEnumerator Delay(){

		yield return new WaitForSeconds(10);

		// The integer Random.Range excludes its max, so n is 1–4. A new state is picked every 10
		// s.
		n = Random.Range (1 , 5);

		switch (n) {

		case 1:
			n =1;

			break;

		case 2:
			n =2;

			break;

		case 3:
			n =3;

			break;

		case 4:
			n =4;

			break;

		}


		
		// Restarting by name keeps a single chain of 10 s picks running.
		StartCoroutine ("Delay");
	}
}
