/*
 * Loops the sprite between black at MaxTransparency alpha for ShownDuration seconds and white at
 * MinTransparency alpha for HiddenDuration seconds.
 */
using UnityEngine;
using System.Collections;

public class Fading_Platform : MonoBehaviour {

	public float ShownDuration;
	public float HiddenDuration;

	public float MaxTransparency;
	public float MinTransparency;

	Color color;
	private bool IsActive = true;


	// Update is called once per frame
	void Update () {
	
		// The coroutine clears IsActive before its first yield, so only one cycle runs at a time;
		// it sets the flag again after the hidden phase.
		if (IsActive) {
				
			StartCoroutine(FadeInAndOut(ShownDuration,HiddenDuration));

		}


	}

	public IEnumerator FadeInAndOut(float EnableFor, float DisableFor)
	{
		IsActive = false;
		color.a = MaxTransparency;
		color.r = 0.0f;
		color.g = 0.0f;
		color.b = 0.0f;
		gameObject.GetComponent<SpriteRenderer>().color = color;
		yield return new WaitForSeconds(EnableFor);

		color.a = MinTransparency;
		color.r = 1.0f;
		color.g = 1.0f;
		color.b = 1.0f;
		gameObject.GetComponent<SpriteRenderer>().color = color;
		yield return new WaitForSeconds(DisableFor);
		IsActive = true;

	}



}
