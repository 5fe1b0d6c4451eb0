using UnityEngine;
using UnityEngine.UI;

public class Enemy23_Script : MonoBehaviour 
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

		Enemy_Original_Position = this.transform.position;
	}

	void FixedUpdate () 
	{
		anim.SetBool ("Chasing", Chasing);
		anim.SetBool ("IsMoving", IsMoving);
	
		var CurrentPosition = transform.position.x;

		distance_to_player = Vector3.Distance(transform.position, target.transform.position);
		var step = moveSpeed * Time.deltaTime;

		// At exactly Awareness_Radios neither branch runs and the enemy stays put.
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

		// From scale (-1.2, 1.2) moving right, the flip gives (1.2, 1.2), which is kept. From
		// (1.2, 1.2), the flip gives (-1.2, 1.2), fails the check and is flipped back. Scales of
		// another size end unchanged.
		if (CurrentPosition < transform.position.x) 
		{
			transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			if (transform.localScale != new Vector3 (1.2f, 1.2f)) 
			{
				transform.localScale = new Vector2 (transform.localScale.x * -1, transform.localScale.y);
			}
		}
		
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
			player.Damage(GameMasterClass.Enemy_23_Damage_Amount);
		}
	}
}
