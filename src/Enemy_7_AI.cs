using UnityEngine;

public class Enemy_7_AI : MonoBehaviour 
{
	public float distance;
	public float wakeRange;
	public float shootInterval;
	public float bulletSpeed = 100;
	public float bulletTimer;

	public bool awake;
	public bool lookingRight;
	public bool attacking;

	public GameObject bullet;
	public Transform target;
	public Animator anim;

	public Transform ShootPointRight;
	public Transform ShootPointLeft;

	void Awake()
	{
		anim = gameObject.GetComponent<Animator>();
	}


	void Start () 
	{
	
	}

	void Update () 
	{
		anim.SetBool ("Awake", awake);
		anim.SetBool ("LookingRight", lookingRight);
		anim.SetBool ("Attacking", attacking);

		RangeCheck ();

		// When both x values are equal, lookingRight keeps its last value.
		if (target.transform.position.x > transform.position.x) 
		{
			lookingRight = true;
		} 

		else if (target.transform.position.x < transform.position.x) 
		{
			lookingRight = false;
		}
	}

	void RangeCheck()
	{
		distance = Vector3.Distance (transform.position, target.transform.position);
		// At exactly wakeRange, awake keeps its previous value.
		if (distance < wakeRange) 
		{
			awake = true;
		} 

		else if (distance > wakeRange) 
		{
			awake = false;
		}
	}

	public void Attack (bool attackingRight, bool Attacking) 
	{
		// The timer grows on every call, including exit calls, so it counts only while triggers
		// invoke Attack. For example, shootInterval 1 with 0.02 s steps fires about every 50
		// calls.
		bulletTimer += Time.deltaTime;

		if (Attacking == true) 
		{
			attacking = true;

			if (bulletTimer >= shootInterval) 
			{
				// Normalized so that bulletSpeed alone sets the shot speed, whichever shoot point
				// is used.
				Vector2 direction = target.transform.position - transform.position;
				direction.Normalize ();

				if (attackingRight == true) 
				{
					GameObject shot = Instantiate (bullet, ShootPointRight.transform.position, ShootPointRight.transform.rotation);
					shot.GetComponent<Rigidbody2D> ().velocity = direction * bulletSpeed;
					bulletTimer = 0;
				}

				if (attackingRight == false) 
				{
					GameObject shot = Instantiate (bullet, ShootPointLeft.transform.position, ShootPointLeft.transform.rotation);
					shot.GetComponent<Rigidbody2D> ().velocity = direction * bulletSpeed;
					bulletTimer = 0;
				}
			}
		}

		if (Attacking == false) 
		{
			attacking = false;
		}
	}
}
