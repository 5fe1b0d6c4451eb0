using UnityEngine;

public class Destroy_Object_After_Time_Delay : MonoBehaviour {


	public float delay;

	// Update is called once per frame
	void Update () {
		// delay is in seconds, and a delay of 0 removes the object at the end of the frame.
		Destroy (gameObject, delay);
	
	}
}
