using UnityEngine;
using UnityEngine.UI;

public class Enemy6_Script : MonoBehaviour 
{
	public bool Chasing;
	float speed;

	public float moveSpeed = 2;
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

		Enemy_Original_Position = this.transform.position;
	}

	void FixedUpdate () 
	{
		anim.SetBool ("Chasing", Chasing);
		anim.SetBool ("IsMoving", IsMoving);
	
		var CurrentPosition = transform.position.x;

		distance_to_player = Vector3.Distance(transform.position, target.transform.position);
		var step = moveSpeed * Time.deltaTime;

		// At exactly the radius neither branch runs, so the enemy holds still that step.
		if (distance_to_player < GameMasterClass.Enemy6_Awareness_Radios) 
		{
			Chasing = true;
			transform.position = Vector3.MoveTowards (transform.position, target.position, step);
		}

		else if (distance_to_player > GameMasterClass.Enemy6_Awareness_Radios) 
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

		// The code flips, then flips back unless the result is exactly (1, 1). So moving right
		// from (-1, 1) lands on (1, 1), while a scale of any other size is left unchanged.
		if (CurrentPosition < transform.position.x) 
		{
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			if (transform.localScale != new Vector3 (1f, 1f)) 
			{
				transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			}
		}
		
		if (CurrentPosition > transform.position.x) 
		{
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			if (transform.localScale != new Vector3 (-1f, 1f)) 
			{
				transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			player.Damage(GameMasterClass.Enemy_6_Damage_Amount);
		}
	}
}
