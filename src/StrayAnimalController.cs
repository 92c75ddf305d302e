using UnityEngine;
using System.Collections;

public class StrayAnimalController : MonoBehaviour {

	RaycastHit hit;

	public Vector3 centreofMass;
	int state = 3;
    // Use this for initialization
    void Start () {
		StartCoroutine ("Delay");
    }

	void Update(){
		// The centre of mass is reapplied every frame.
		GetComponent<Rigidbody>().centerOfMass = centreofMass;

			// state 1 runs forward at 5 units/s, and 2 walks at 1 unit/s while
			// turning 0.5° per frame. 3 idles, which is the start state, and 4 eats.
			if(state ==1){
			GetComponent<Animation>().Play("run");

			transform.Translate (0f, 0f, 5f * Time.deltaTime);
			}
			if(state ==2){
			GetComponent<Animation>().Play("walk");
				transform.Rotate (0f, .5f, 0f);
				transform.Translate (0f, 0f, 1f * Time.deltaTime);

			}
			if(state ==3){
			GetComponent<Animation>().Play("idle");
			}

			if(state ==4){
			GetComponent<Animation>().Play("eat");
			}			
	}

	IEnumerator Delay(){

		yield return new WaitForSeconds(10);

		// The integer Random.Range excludes its max, so state is 1–4. A new state is picked every 10
		// s.
		state = Random.Range (1 , 5);

		switch (state) {

		case 1:
			state =1;

			break;

		case 2:
			state =2;

			break;

		case 3:
			state =3;

			break;

		case 4:
			state =4;

			break;

		}


		
		// Restarting by name keeps a single chain of 10 s picks running.
		StartCoroutine ("Delay");
	}
}
