using UnityEngine;
using UnityEngine.UI;

public class Enemy3_Script : MonoBehaviour {

	public Transform SightStart, SightEnd;
	public LayerMask detectWhat;
	public bool colliding;
	private Animation anim;

	private Player_script player;
	private GameMaster GameMasterClass;

	public float velocity = 1;


	void Start () 
	{
		// Requires objects tagged Player and GameMaster to exist when Start runs; otherwise the
		// component lookup throws.
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster>();
		anim = GetComponent<Animation> ();
		Physics2D.queriesStartInColliders = true;
	}
	
	// FixedUpdate is called once per physics calculation
	void FixedUpdate () 
	{
		GetComponent<Rigidbody2D>().velocity = new Vector2 (velocity, GetComponent<Rigidbody2D>().velocity.y);
		colliding = Physics2D.Linecast (SightStart.position, SightEnd.position, detectWhat);
		if (colliding == true) 
		{
			transform.localScale = new Vector2 (transform.localScale.x*-1, transform.localScale.y);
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
			player.Damage(GameMasterClass.Enemy_3_Damage_Amount);
			StartCoroutine (player.Knockback (0.02f, 300, player.transform.position));
		}
	}
}
