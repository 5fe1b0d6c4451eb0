/*
 * Runs a trap that fires arrow trails from three child points while a chosen Target stands within
 * a set distance. Start caches the GameMaster, whose Bow_Audio clip plays on shots, and adds the
 * AudioSource that the source property fetches. It also finds the children FirePoint_1 to
 * FirePoint_3. Update measures the distance each frame and, under a fireRate cooldown, calls
 * Shoot, which lets Effect spawn one trail from each point at most once per 1/effectSpawnRate
 * seconds.
 */
using UnityEngine;

public class ArrowTrap_3_2_1_Script : MonoBehaviour {

    Player_script player;
    GameMaster GameMasterClass;

    public float distance_To_Target;

    /// <summary>
    /// Target counts as in range only when strictly closer than this many world units.
    /// </summary>
    public float ArrowTrap_Awareness_Radios;

        
    /// <summary>
    /// Must be assigned in the Inspector, because Update reads its position every frame.
    /// </summary>
    public Transform Target;

    public float fireRate;
    public LayerMask whatToHit;
    public float DestroyArrowAfter;

    private float timeToFire;


    private Transform firePoint_1;
    private Transform firePoint_2;
    private Transform firePoint_3;


    public int ArrowMoveSpeed;

    private AudioSource source { get { return GetComponent<AudioSource>(); } }

    Animator anim;

    public Transform ArrowTrailPrefab;

    float timeToSpawnEffect;
    public float effectSpawnRate = 10;

	// Use this for initialization
	void Start () {

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        gameObject.AddComponent<AudioSource>();

        firePoint_1 = transform.FindChild("FirePoint_1");
        firePoint_2 = transform.FindChild("FirePoint_2");
        firePoint_3 = transform.FindChild("FirePoint_3");

    }


    void Awake()
    {
        anim = gameObject.GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {

        distance_To_Target = Vector3.Distance(transform.position,Target.transform.position);

        if (distance_To_Target < ArrowTrap_Awareness_Radios)
        {

            // A fireRate of zero removes the cooldown, so the trap shoots on every frame the target
            // is in range, and the sound plays with each volley that Shoot lets through.
            if (fireRate == 0)
            {
                if (Time.time >= timeToSpawnEffect)
                    source.PlayOneShot(GameMasterClass.Bow_Audio);
                Shoot();

            }
            else
            {
                if (Time.time > timeToFire)
                {
                    // Cooldown example: with fireRate 2, the next shot is allowed 0.5 seconds
                    // later, and Time.time must pass that mark strictly.
                    timeToFire = Time.time + 1 / fireRate;
                    Shoot();
                    source.PlayOneShot(GameMasterClass.Bow_Audio);

                }
            }

        }


        
    }

    void Shoot()
    {
        Vector2 firePointPosition_1 = new Vector2(firePoint_1.position.x, firePoint_1.position.y);
        RaycastHit2D hit = Physics2D.Raycast(firePointPosition_1,-Vector2.one, 100, whatToHit);


        if (Time.time >= timeToSpawnEffect)
        {

            Effect();
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;

        }


        Vector2 firePointPosition_2 = new Vector2(firePoint_2.position.x, firePoint_2.position.y);
        RaycastHit2D hit_2 = Physics2D.Raycast(firePointPosition_2, Vector2.one, 100, whatToHit);


        // Effect has just pushed timeToSpawnEffect ahead by 1/effectSpawnRate, so with a positive
        // effectSpawnRate this check and the next one fail in the same call. Shoot therefore
        // spawns at most one three-trail volley, which at the default of 10 means no more than one
        // every 0.1 seconds.
        if (Time.time >= timeToSpawnEffect)
        {

            Effect();
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;

        }


        Vector2 firePointPosition_3 = new Vector2(firePoint_3.position.x, firePoint_3.position.y);
        RaycastHit2D hit_3 = Physics2D.Raycast(firePointPosition_3, Vector2.one, 100, whatToHit);


        if (Time.time >= timeToSpawnEffect)
        {

            Effect();
            timeToSpawnEffect = Time.time + 1 / effectSpawnRate;

        }
    }
    void Effect()
    {

        Instantiate(ArrowTrailPrefab, firePoint_1.position, firePoint_1.rotation);
        Instantiate(ArrowTrailPrefab, firePoint_2.position, firePoint_2.rotation);
        Instantiate(ArrowTrailPrefab, firePoint_3.position, firePoint_3.rotation);
    }
}
