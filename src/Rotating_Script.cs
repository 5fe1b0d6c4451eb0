/*
 * Spins the object about its z axis by speed degrees per second.
 */
using UnityEngine;

public class Rotating_Script : MonoBehaviour {

	public float speed = 10;

	void FixedUpdate () {

		transform.Rotate (Vector3.forward, speed * Time.deltaTime);

	}
}
