using UnityEngine;
using UnityEngine.UI;

public class Enemy24_Script : MonoBehaviour 
{
	public bool Chasing;

	public float moveSpeed = 2;
	public float Awareness_Radios = 5;
	public float distance_to_player;
	public Transform target;
	Vector3 Enemy_Original_Position;

	Rigidbody2D rb2D;
	Animator anim;
	bool IsMoving;

	private Player_script player;
	private GameMaster GameMasterClass;

	void Start () 
	{
		rb2D = gameObject.GetComponent<Rigidbody2D>();
		anim = gameObject.GetComponent<Animator>();

		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster>();

		// Saved once in Start; this is the home point the enemy returns to when the player leaves
		// range.
		Enemy_Original_Position = this.transform.position;
	}
		
	void FixedUpdate () 
	{
		anim.SetBool ("Chasing", Chasing);
		anim.SetBool ("IsMoving", IsMoving);
	
		var CurrentPosition = transform.position.x;

		distance_to_player = Vector3.Distance(transform.position, target.transform.position);
		var step = moveSpeed * Time.deltaTime;

		if (distance_to_player < Awareness_Radios) 
		{
			Chasing = true;
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		}

		else if (distance_to_player > Awareness_Radios) 
		{
			Chasing = false;
			transform.position = Vector3.MoveTowards (transform.position, Enemy_Original_Position, step);
		}

		if (transform.position.x == CurrentPosition) 
		{
			IsMoving = false;
		} 

		else 
		{
			IsMoving = true;
		}

		if (CurrentPosition < transform.position.x) 
		{
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			if (transform.localScale != new Vector3 (1.2f, 1.2f)) 
			{
				transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			}
		}
		
		// Flip-then-verify keeps x at -1.2 when moving left. For example, from (1.2, 1.2) the flip
		// yields (-1.2, 1.2), which matches and stays.
		if (CurrentPosition > transform.position.x) 
		{
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			if (transform.localScale != new Vector3 (-1.2f, 1.2f)) 
			{
				transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			player.Damage(GameMasterClass.Enemy_24_Damage_Amount);
		}
	}
}
