/*
 * Moves an enemy back and forth and hurts the player on contact. Start caches the tagged player
 * and GameMaster, FixedUpdate walks and turns it, and OnTriggerEnter2D applies damage and
 * knockback.
 */
using UnityEngine;

public class Enemy21_Script : MonoBehaviour {

	public Transform SightStart;
	public Transform SightEnd;
	public LayerMask detectWhat;
	public bool colliding;
	
	private Animation anim;
	private Player_script player;
	
	private GameMaster GameMasterClass;
	
	public float velocity = 1f;
	
	// Use this for initialization
	void Start () {
		
		
		
		
		
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();
		
		anim = GetComponent<Animation>();
		
		Physics2D.queriesStartInColliders = true;
	}
	
	void FixedUpdate () {
		
		this.GetComponent<Rigidbody2D>().velocity = new Vector2(velocity,this.GetComponent<Rigidbody2D>().velocity.y);
		
		// Detect Collison Based on "detectWhat"
		colliding = Physics2D.Linecast(SightStart.position, SightEnd.position, detectWhat);
		
		
		
		
		// Example: velocity 1 and scale x 1 both become -1, so the object mirrors and walks left.
		if(colliding){
			transform.localScale = new Vector2(transform.localScale.x * -1, transform.localScale.y);
			velocity *= -1f;
		}
		
		
	}
	void OnDrawGizmos(){
		Gizmos.color = Color.magenta;
	}
	
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.CompareTag ("Player")) {
			
			
			
			
			
			player.Damage (GameMasterClass.Enemy_21_Damage_Amount);
			
			// The coroutine belongs to this enemy, so it stops if the enemy is destroyed.
			StartCoroutine(player.Knockback(0.02f,300f, player.transform.position));
		}
	}
	
}
