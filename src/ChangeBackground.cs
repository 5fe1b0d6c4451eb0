/*
 * Swaps the Background object's sprite to ImageToChange when the player enters this trigger.
 */
using UnityEngine;

public class ChangeBackground : MonoBehaviour {

	public GameObject Background;
	public Sprite ImageToChange;

	void OnTriggerEnter2D(Collider2D col){
		if (col.CompareTag ("Player")) {
			Background.gameObject.GetComponent<SpriteRenderer>().sprite = ImageToChange;
		}
	}
}
