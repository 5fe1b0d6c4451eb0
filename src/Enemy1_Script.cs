/*
 * Hurts the player on contact: OnTriggerEnter2D uses the player and GameMaster cached in Start,
 * applies Enemy_1_Damage_Amount, then starts a knockback coroutine owned by this enemy.
 */
using UnityEngine;

public class Enemy1_Script : MonoBehaviour {

	private Player_script player;

	private GameMaster GameMasterClass;

	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();
	
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.CompareTag ("Player")) {





			player.Damage (GameMasterClass.Enemy_1_Damage_Amount);

			StartCoroutine(player.Knockback(0.02f,300f, player.transform.position));
		}
	}

}
