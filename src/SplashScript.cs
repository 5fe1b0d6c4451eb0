/*
 * Waits SplashDuration seconds after the scene starts, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {

	public float SplashDuration = 3.0f;

	void Start(){

		StartCoroutine (WaitFor (SplashDuration));

	}

	private IEnumerator WaitFor(float WaitFor){

		yield return new WaitForSeconds (WaitFor);

		Application.LoadLevel (1);

	}

}
