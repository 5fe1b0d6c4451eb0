/*
 * Damages the player by the GameMaster's spike amount on contact and starts a short knockback. The
 * player's own position is passed as the direction, so a player at (3, 2) is pushed by (-30, 12)
 * each frame.
 */
using UnityEngine;

public class Spiks_Script : MonoBehaviour {

	private Player_script player;

	private GameMaster GameMasterClass;

	void Start(){

		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script> ();

		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();

	}

	void OnTriggerEnter2D(Collider2D col){

		if (col.CompareTag ("Player")) {

			player.Damage(GameMasterClass.Spiks_DamageAmount);

			StartCoroutine(player.Knockback(0.02f, 10, player.transform.position));

		}

	}

	void Update(){

	}

}
