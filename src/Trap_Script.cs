/*
 * Arrow trap that fires while its Target is within ArrowTrap_Awareness_Radios. Update measures the
 * distance each frame and calls Shoot, which spawns ArrowTrailPrefab at the FirePoint child; the
 * bow clip plays through an AudioSource added at Start.
 */
using UnityEngine;

public class Trap_Script : MonoBehaviour {

	private Player_script player;
	
	private GameMaster GameMasterClass;

	AudioSource source{
		
		get {
			return GetComponent<AudioSource>();
		}
		
	}

	public float distance_To_Target;
	
	public float ArrowTrap_Awareness_Radios;

	public Transform Target;

	public float fireRate;

	public LayerMask whatToHit;

	public float DestroyArrowAfter;

	private float timeToFire;

	private Transform firePoint;

	public int ArrowMoveSpeed;

	private Animator anim;

	private bool IsAttacking;

	public Transform ArrowTrailPrefab;

	private float timeToSpawnEffect;

	public float effectSpawnRate = 10f;

	void Start(){

		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script> ();
		
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();

		gameObject.AddComponent<AudioSource> ();

		// A child named FirePoint must exist, because Shoot and Effect use its position and
		// rotation.
		firePoint = transform.FindChild ("FirePoint");

	}
	
	void Awake(){

		anim = gameObject.GetComponent<Animator> ();

	}
	
	void Update(){

		distance_To_Target = Vector3.Distance (transform.position, Target.transform.position );

		if (distance_To_Target < ArrowTrap_Awareness_Radios) {
			
			// With fireRate 0, Shoot runs every frame and the sound plays only when an effect is
			// due. Otherwise shots are spaced 1/fireRate seconds apart, so a rate of 2 fires every
			// 0.5 s.
			if (fireRate == 0) {

				if (Time.time >= timeToSpawnEffect)
					source.PlayOneShot (GameMasterClass.Bow_Audio);

				Shoot ();
				
			} else if (Time.time > timeToFire) {
				
				timeToFire = Time.time + 1 / fireRate;

				Shoot ();

				source.PlayOneShot(GameMasterClass.Bow_Audio);
				
			}
			
			
		}

	}

	void Shoot(){
		
		Vector2 firePointPosition = new Vector2 (firePoint.position.x, firePoint.position.y);
		
		RaycastHit2D hit = Physics2D.Raycast (firePointPosition, Vector2.one, 100, whatToHit);

		// Trails spawn at most once per 1/effectSpawnRate seconds, every 0.1 s at the default of
		// 10.
		if (Time.time >= timeToSpawnEffect) {

						Effect ();

						timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
				}
	}




	void Effect(){
		Instantiate (ArrowTrailPrefab, firePoint.position, firePoint.rotation);
	}

}
