/*
 * While the player's IsUsingSword is true, pressing f on desktop or the AttackButton virtual
 * button elsewhere starts a 0.3-second swing: it plays the swing clip, enables attackTrigger and
 * counts attackTimer down each frame, then disables the trigger. The Animator's Sword_Attacking
 * bool mirrors the attacking flag every frame.
 */
using UnityEngine;
using CnControls;

public class Player_Attack : MonoBehaviour {

	private bool attacking;
    private float attackTimer;
    private float attackDuration = 0.3f;
    public Collider2D attackTrigger;
    private Animator anim;
	private GameMaster GameMasterClass;
    private Player_script Player;

    /// <summary>
    /// Looks up the AudioSource on each access; Start adds one to this object.
    /// </summary>
    private AudioSource source { get { return GetComponent<AudioSource>(); } }
	
	// Use this for initialization
	void Start () 
	{
		GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
        gameObject.AddComponent<AudioSource>();
	}
	
	void Awake ()
    {
        anim = gameObject.GetComponent<Animator>();
        // Awake runs before Start and any Update, so the hit trigger is off from the first frame.
        attackTrigger.enabled = false;
    }

    // Update is called once per frame
    void Update () 
	{
        if (Player.IsUsingSword == true)
        {
            if (SystemInfo.deviceType == DeviceType.Desktop)
            {
                if (Input.GetKeyDown("f") && !attacking)
                {
                    attacking = true;
                    attackTimer = attackDuration;
                    source.PlayOneShot(GameMasterClass.Swing_Audio);
                    attackTrigger.enabled = true; 
                }
            }
            else
            {
                if (CnInputManager.GetButtonDown("AttackButton") && !attacking)
                {
                    attacking = true;
                    attackTimer = attackDuration;
                    source.PlayOneShot(GameMasterClass.Swing_Audio);
                    attackTrigger.enabled = true;
                }
            }
            if (attacking)
            {
                // The trigger stays on until a frame finds the timer at or below zero; at 60
                // frames per second that is about 18 countdown frames plus one to end.
                if (attackTimer > 0)
                {
                    attackTimer -= Time.deltaTime;
                }
                else
                {
                    attacking = false;
                    attackTrigger.enabled = false;
                }
            }
            anim.SetBool("Sword_Attacking", attacking);
        }
    }   
}
