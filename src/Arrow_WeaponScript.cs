/*
 * Drives the player's bow while the GameMaster's arrow count is above zero and the player is not
 * using the sword. A press of F on desktop, or of the CnControls AttackButton elsewhere, fires
 * through Shoot, plays Bow_Audio and raises the attacking flag for 0.3 seconds. Shoot spawns a
 * trail from the fire point on the side the player faces and takes one arrow from the count. Once
 * the count is used up, Update asks the player to switch weapon, and Start fills the count to its
 * maximum.
 */
using UnityEngine;
using CnControls;

public class Arrow_WeaponScript : MonoBehaviour
{
    /// <summary>
    /// True for about attackDuration after each shot. It is set by the input branches and cleared
    /// by the countdown later in Update.
    /// </summary>
    public bool attacking = false;
    Player_script player;
    GameMaster GameMasterClass;

    public float Damage = 10;


    public float fireRate;
    public LayerMask whatToHit;
    public float DestroyArrowAfter;

    private float timeToFire;
    private Transform firePoint;

    private float attackTimer;
    private float attackDuration = 0.3f;

    public int ArrowMoveSpeed;

    private AudioSource source { get { return GetComponent<AudioSource>(); } }

    bool IsAttacking;

    public Transform ArrowTrailPrefab;

    float timeToSpawnEffect;
    public float effectSpawnRate = 10;

    void Start () {

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        GameMasterClass.CurrentArrowsNumber = GameMasterClass.MaxArrowsNumber;
        gameObject.AddComponent<AudioSource>();
    }
    void Update()
    {


        if (GameMasterClass.CurrentArrowsNumber > 0)
        {
            if (player.IsUsingSword == false)
            {


                // The fire point is looked up again each frame so it follows the facing direction.
                // Shoot relies on it being set, which holds because Shoot is only called from
                // inside this branch.
                if (player.IsFacingRight)
                {
                    firePoint = transform.FindChild("ArrowFirePointRight");

                }
                else if (player.IsFacingRight == false)
                {
                    firePoint = transform.FindChild("ArrowFirePointLeft");
                }



                if (SystemInfo.deviceType == DeviceType.Desktop)
                {
                    if (fireRate == 0)
                    {
                        if (Input.GetKeyDown("f"))
                        {

                            attacking = true;
                            attackTimer = attackDuration;


                            Shoot();
                            source.PlayOneShot(GameMasterClass.Bow_Audio);

                        }
                    }
                    else
                    {
                        // With fireRate 4, a second press is accepted only after more than 0.25
                        // seconds have passed. Presses inside the cooldown are dropped, not
                        // queued.
                        if (Input.GetKeyDown("f") && Time.time > timeToFire)
                        {
                            timeToFire = Time.time + 1 / fireRate;
                            attacking = true;
                            attackTimer = attackDuration;

                            Shoot();
                            source.PlayOneShot(GameMasterClass.Bow_Audio);

                        }
                    }


                }
                else
                {

                    if (fireRate == 0)
                    {
                        if (CnInputManager.GetButtonDown("AttackButton"))
                        {

                            attacking = true;
                            attackTimer = attackDuration;


                            Shoot();
                            source.PlayOneShot(GameMasterClass.Bow_Audio);

                        }
                    }
                    else
                    {
                        if (CnInputManager.GetButtonDown("AttackButton") && Time.time > timeToFire)
                        {
                            timeToFire = Time.time + 1 / fireRate;
                            attacking = true;
                            attackTimer = attackDuration;

                            Shoot();
                            source.PlayOneShot(GameMasterClass.Bow_Audio);

                        }
                    }
                }

            }


            if (attacking == true)
            {
                // The timer counts down in frame time, and the flag clears on the first frame
                // after it reaches zero or below. At 60 frames per second that is about 18 or 19
                // frames after the press.
                if (attackTimer > 0)
                {
                    attackTimer -= Time.deltaTime;
                }
                else
                {
                    attacking = false;
                }
            }



            if (GameMasterClass.CurrentArrowsNumber == 0)
            {
                attacking = false;
            }



        }





        // This check sits outside the block above, so SwitchWeapon is called on each frame in
        // which no arrows are left and IsUsingSword is false.
        if (GameMasterClass.CurrentArrowsNumber <= 0)
            if (player.IsUsingSword == false)
            {
                player.SwitchWeapon();
            }
    }


    void Shoot()
    {
        Vector2 firePointPosition = new Vector2(firePoint.position.x, firePoint.position.y);
        if (player.IsFacingRight == true)
        {
            RaycastHit2D hit = Physics2D.Raycast(firePointPosition, Vector2.right, 100, whatToHit);


            // An arrow is spent only when the trail spawns. A press within 1/effectSpawnRate
            // seconds of the last trail (0.1 seconds at the default 10) still plays the sound and
            // sets attacking, but uses no arrow.
            if (Time.time >= timeToSpawnEffect)
            {

                Effect();
                timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
                GameMasterClass.CurrentArrowsNumber -= 1;

            }
        }

        if (player.IsFacingRight == false)
        {
            RaycastHit2D hit = Physics2D.Raycast(firePointPosition, Vector2.left, 100, whatToHit);


            if (Time.time >= timeToSpawnEffect)
            {

                Effect();
                timeToSpawnEffect = Time.time + 1 / effectSpawnRate;
                GameMasterClass.CurrentArrowsNumber -= 1;
            }
        }



    }
    void Effect()
    {

        Instantiate(ArrowTrailPrefab, firePoint.position, firePoint.rotation);
    }



}
