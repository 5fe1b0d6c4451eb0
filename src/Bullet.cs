/*
 * Destroys a bullet when it hits any non-trigger collider and, if that collider is tagged Player,
 * damages the player by the GameMaster's Enemy_7_Damage_Amount.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	private GameMaster GameMasterClass;

	// Use this for initialization
	void Start () {

		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();
	
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.isTrigger != true) {

			if (col.CompareTag ("Player")) {


				col.GetComponent<Player_script> ().Damage (GameMasterClass.Enemy_7_Damage_Amount);
			}
			Destroy (gameObject); //Destroy the bullet on impact 
		}
	}

}
