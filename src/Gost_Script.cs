/*
 * Arrow trap that, while its Target is within ArrowTrap_Awareness_Radios, spawns ArrowTrailPrefab
 * from the FirePoint child and plays the bow sound taken from GameMaster. With fireRate 0 it
 * attempts a shot every frame and the trail spawn rate limits what appears; otherwise shots are
 * spaced 1/fireRate seconds apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gost_Script : MonoBehaviour {

		
		
		//References:
		Player_script player;
		GameMaster GameMasterClass;
		
		//Gost Variables
		public float distance_To_Target;
		public float ArrowTrap_Awareness_Radios;
		public Transform Target;
	    public float fireRate = 0;
	    public LayerMask whatToHit;
		public float DestroyArrowAfter ;
		
		private float timeToFire = 0;
		private Transform firePoint;
		
		public int ArrowMoveSpeed;
		
		
		private Animator anim;
		private bool IsAttacking;
		
		//Trail
		public Transform ArrowTrailPrefab;
		float timeToSpawnEffect = 0;
		public float effectSpawnRate = 10;
		
		// Use this for initialization
		void Start () {
			
			player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
			GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
			
			gameObject.AddComponent<AudioSource>();
			
			firePoint = transform.FindChild("FirePoint");
		}
		
		void Awake()
		{
			anim = gameObject.GetComponent<Animator>();
		} 
		
		AudioSource source
	    {
		    get{
			    return GetComponent<AudioSource>();
		    }
	    }
		
		// Update is called once per frame
		void Update () {
			// Target must be assigned in the inspector; the distance is compared against the
			// radius each frame.
			distance_To_Target = Vector3.Distance(transform.position, Target.transform.position);
			if(distance_To_Target < ArrowTrap_Awareness_Radios)
			{
				//Start Attacking
				if (fireRate == 0)
			    {
					// Checked before Shoot moves timeToSpawnEffect forward, so the sound plays
					// only on frames where a trail also spawns.
					if (Time.time >= timeToSpawnEffect)
						source.PlayOneShot(GameMasterClass.Bow_Audio);
				    Shoot();
			    }
				else
			    {
				
				    if (Time.time > timeToFire)
				    {
					    // For example, fireRate 2 schedules the next shot half a second later.
					    timeToFire = Time.time + 1/fireRate;
					    Shoot();
						source.PlayOneShot(GameMasterClass.Bow_Audio);
				    }
			    }
			}
		}
		
		void Shoot ()
		{
			Vector2 firePointPosition = new Vector2 (firePoint.position.x, firePoint.position.y);
			RaycastHit2D hit = Physics2D.Raycast (firePointPosition, Vector2.one, 100, whatToHit);
			
			if (Time.time >= timeToSpawnEffect)
			{
				Effect ();
				// Example: effectSpawnRate 10 allows at most one trail every 0.1 seconds.
				timeToSpawnEffect = Time.time + 1/effectSpawnRate;
			}
		}
		
		void Effect ()
		{
			Instantiate (ArrowTrailPrefab, firePoint.position, firePoint.rotation);
		}
}
