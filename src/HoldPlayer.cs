/*
 * Parents the player to this object's parent inside the trigger and unparents it on exit, so it
 * rides along.
 */
using UnityEngine;

public class HoldPlayer : MonoBehaviour {



	void OnTriggerEnter2D (Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			col.transform.parent = transform.parent;
		}
	}
	void OnTriggerExit2D (Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			col.transform.parent = null;
		}
	}



}
