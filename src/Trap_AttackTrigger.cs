/*
 * Damages the player once by the GameMaster's trap amount when the player's non-trigger collider
 * enters. It then destroys the parent object, so each trap hits at most once.
 */
using UnityEngine;

public class Trap_AttackTrigger : MonoBehaviour {
	
	private Player_script player;

	private GameMaster GameMasterClass;

	void Start(){
		
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script> ();
		
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();
		
	}
	
	void OnTriggerEnter2D(Collider2D col){

		if (!col.isTrigger) {

						if (col.CompareTag ("Player")) {
				
								player.Damage (GameMasterClass.Trap_DamageAmount);
					
								Destroy (transform.parent.gameObject);
				
						}
				}

	}
}
