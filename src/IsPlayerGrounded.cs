using UnityEngine;

/// <summary>
/// Sits on a child trigger of the player and sets its grounded flag from overlaps.
/// </summary>
public class IsPlayerGrounded : MonoBehaviour {
	
	
	Player_script player;
	// Use this for initialization
	void Start () {
	
		player = gameObject.GetComponentInParent<Player_script>();
	}
	
	/// <summary>
	/// The misspelled name takes a 3D Collider, so Unity never calls it; OnTriggerStay2D is what
	/// sets grounded.
	/// </summary>
	void OnTriggerEneter2D (Collider col)// if the point collides with a 2d collider (ground)
	{
		player.grounded = true;//that means the point is coliding with the colider (the embedded point is inside the collider therefore the player is grounded).
	}
	void OnTriggerStay2D (Collider2D col)
	{
		player.grounded = true;
	}
	void OnTriggerExit2D (Collider2D col)
	{
		// Any one collider leaving clears grounded, even if another is still overlapping; the next
		// Stay sets it again.
		player.grounded = false;
	}
	
}
