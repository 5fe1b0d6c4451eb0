using UnityEngine;

public class Enemy9_Script : MonoBehaviour 
{
	private Player_script player;
	private GameMaster GameMasterClass;
	public float distance_To_Target;

	//Arrow Variables
	public float ArrowTrap_Awareness_Radios;
	public Transform Target;

	public float fireRate;
	public LayerMask whatToHit;
	public float DestroyArrowAfter;

	private float timeToFire;
	private Transform firePoint;
	public int ArrowMoveSpeed;

	//Arrow Animation State
	private Animator anim;
	bool IsAttacking;


	//Arrow Trail Variables
	public Transform ArrowTrailPrefab;

	private float timeToSpawnEffect;
	public float effectSpawnRate = 10;
	/// <summary>
	/// Looked up on each use, so it finds the AudioSource added in Start.
	/// </summary>
	AudioSource source { get { return GetComponent<AudioSource>(); } }


	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster>();
		gameObject.AddComponent<AudioSource>();
		firePoint = transform.FindChild("FirePoint");
	}

	void Awake()
	{
		anim = gameObject.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () 
	{
		distance_To_Target = Vector3.Distance(transform.position, Target.transform.position);

		if (distance_To_Target < ( ArrowTrap_Awareness_Radios)) 
		{
			// A fireRate of 0 calls Shoot every frame. Sound plays only when the spawn timer is
			// due, keeping it in step with arrows.
			if (fireRate == 0)
			{
				if (Time.time >= timeToSpawnEffect)
					source.PlayOneShot(GameMasterClass.Bow_Audio);
				Shoot();
			} 

			else if (Time.time > timeToFire)
			{
				// For example, fireRate 2 at Time.time 10 schedules the next shot at 10.5.
				timeToFire = Time.time + 1/fireRate;
				Shoot();
				source.PlayOneShot(GameMasterClass.Bow_Audio);
			}
		}
	}

	void Shoot() 
	{
		Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
		RaycastHit2D hit = Physics2D.Raycast (firePointPosition, Vector2.one, 100, whatToHit);

		if (Time.time >= timeToSpawnEffect) 
		{
			Effect ();
			// With effectSpawnRate 10, spawns are at least 0.1 s apart.
			timeToSpawnEffect = Time.time + 1/effectSpawnRate;
		}
	}

	void Effect () 
	{
		Instantiate (ArrowTrailPrefab, firePoint.position, firePoint.rotation);
	}
}
