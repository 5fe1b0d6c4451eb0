using UnityEngine;

public class Destroy_Object_After_Animation_Complete : MonoBehaviour {


	public float delay;

	// Update is called once per frame
	void Update () {


		// Lifetime is the current state length on layer 0 plus delay, e.g. 0.5 + 0.25 = 0.75
		// seconds.
		Destroy (gameObject, this.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).length + delay);
	
	}
}
