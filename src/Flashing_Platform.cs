/*
 * Repeats a three-phase cycle: the collider object is active and the sprite alpha is
 * MinTransparency for ShownDuration, then alpha MidTransparency for AlretDuration as a warning,
 * then the collider object is deactivated and alpha is MaxTransparency for HiddenDuration.
 */
using UnityEngine;
using System.Collections;

public class Flashing_Platform : MonoBehaviour {

	public float ShownDuration;
	public float AlretDuration;
	public float HiddenDuration;

	public float MinTransparency;
	public float MidTransparency;
	public float MaxTransparency;

	public GameObject Platform;
	public GameObject PlatformCollider;
	Color color;
	private bool IsActive = true;


	// Update is called once per frame
	void Update () {
	
		if (IsActive) {
				
			// The coroutine clears IsActive before its first yield, so Update starts a new cycle
			// only after the previous one ends.
			StartCoroutine(EnableAndDisable(ShownDuration ,AlretDuration ,HiddenDuration , Platform , PlatformCollider));

		}


	}


	public IEnumerator EnableAndDisable(float EnableFor, float WarningFor , float DisableFor , GameObject ObjectToHideAndShow , GameObject ObjectToDistroyAndBringBack)
	{
		IsActive = false;
		ObjectToDistroyAndBringBack.SetActive(true);
		color.a = MinTransparency;
		color.r = 1.0f;
		color.g = 1.0f;
		color.b = 1.0f;
		ObjectToHideAndShow.GetComponent<SpriteRenderer>().color = color;
		yield return new WaitForSeconds(EnableFor);

		color.a = MidTransparency;
		color.r = 1.0f;
		color.g = 1.0f;
		color.b = 1.0f;
		ObjectToHideAndShow.GetComponent<SpriteRenderer>().color = color;
		yield return new WaitForSeconds(WarningFor);

		// Deactivating the collider object takes its colliders out of the physics world for the
		// hidden phase.
		ObjectToDistroyAndBringBack.SetActive(false);
		color.a = MaxTransparency;
		color.r = 1.0f;
		color.g = 1.0f;
		color.b = 1.0f;
		ObjectToHideAndShow.GetComponent<SpriteRenderer>().color = color;
		yield return new WaitForSeconds(DisableFor);
		IsActive = true;

	}

}
