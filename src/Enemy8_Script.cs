using UnityEngine;
using UnityEngine.UI;

public class Enemy8_Script : MonoBehaviour {

	public Transform SightStart, SightEnd;
	public LayerMask detectWhat;
	public bool colliding;
	private Animation anim;

	private Player_script player;
	private GameMaster GameMasterClass;

	public float velocity = 1;


	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster>();
		anim = GetComponent<Animation> ();
		Physics2D.queriesStartInColliders = true;
	}
	
	// FixedUpdate is called once per physics calculation
	void FixedUpdate () 
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2 (velocity, GetComponent<Rigidbody2D>().velocity.y);
		// The line is blocked by anything on detectWhat, which triggers a turn.
		colliding = Physics2D.Linecast (SightStart.position, SightEnd.position, detectWhat);
		if (colliding == true) 
		{
			transform.localScale = new Vector2 (transform.localScale.x*-1, transform.localScale.y);
			// The sprite flip and the speed sign change together, so facing matches movement.
			velocity *= -1;
		}
	}

	void OnDrawGizmos() 
	{
		Gizmos.color = Color.magenta;
	}

	//enemy deals damage to player
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			player.Damage(GameMasterClass.Enemy_8_Damage_Amount);
			// The knockback coroutine belongs to this enemy and ends if the enemy is destroyed.
			StartCoroutine (player.Knockback (0.02f, 300, player.transform.position));
		}
	}
}
