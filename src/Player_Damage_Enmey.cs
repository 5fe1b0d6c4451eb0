/*
 * Gives an enemy hit points, takes hits through Damage and handles death in Update. Damage lowers
 * CurrentHealth, plays the hit clip and a red flash on the parent; once health is at or below
 * zero, Update spawns one explosion, parks the parent far away, plays the hurt clip, schedules the
 * parent's destruction and awards score once. AddScore picks the award by this object's tag and
 * shows it in the shared coin popup through the player's coroutine. The parent object is what gets
 * moved, animated and destroyed, so this component must sit on a child.
 */
using UnityEngine;

public class Player_Damage_Enmey : MonoBehaviour {

    /// <summary>
    /// Start copies this into CurrentHealth, so it must be set before play begins.
    /// </summary>
    public int MaxHealth = 100;
    /// <summary>
    /// Never clamped: it can go below zero, and any value at or below zero counts as dead.
    /// </summary>
    public int CurrentHealth;
    private Player_script player;
	private GameMaster GameMasterClass;
    /// <summary>
    /// One-shot flags, so the score and the explosion happen once even though the death branch runs
    /// every frame until the parent is destroyed.
    /// </summary>
    private bool IsScoreAdded;
    private bool ShowBoomEffect;

    /// <summary>
    /// Prefab spawned once on death.
    /// </summary>
    public Transform BoomEffect; 
    public GameObject FallingBits;
    private bool audiotriger;

    /// <summary>
    /// GetComponent on every access; it finds the AudioSource added in Start.
    /// </summary>
    private AudioSource source { get { return GetComponent<AudioSource>(); } }
    
    void Start () 
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        CurrentHealth = MaxHealth;
        // Adds the AudioSource that source returns; Damage and the death branch both play through
        // it.
        gameObject.AddComponent<AudioSource>();
    }

    void Update()
    {

        // Nothing resets health or the flags, so a dead enemy stays in this branch each frame
        // until its parent is gone.
        if (CurrentHealth <= 0)
        {
            
            if (!ShowBoomEffect)
            {
                // Spawns at this child's position and rotation, before the parent is moved away
                // below.
                Instantiate(BoomEffect, this.transform.position, this.transform.rotation);
                ShowBoomEffect = true;
            }
            // Both logs print every frame while dead.
            Debug.Log(ShowBoomEffect + "     ----> ShowEffect");
            Debug.Log(gameObject.name + "     ----> gameObject");
            // The parent is moved to 9999 on every axis and destroyed only later, which keeps this
            // component and its AudioSource alive while the clip plays.
            transform.parent.position = Vector3.one * 9999;
            source.clip = GameMasterClass.Enemy_Hurt_Audio;
            // The isPlaying check keeps the clip from restarting every frame.
            if (!source.isPlaying)
            {
                source.Play();
            }
            // Called every frame, but the earliest scheduled destroy takes effect, so the parent
            // goes about one Hit_Audio length after death is first seen.
            Destroy(transform.parent.gameObject, GameMasterClass.Hit_Audio.length);
            if (!IsScoreAdded)
            {
                // Coroutines started from AddScore run on this component, so they stop when the
                // parent is destroyed.
                AddScore();
                IsScoreAdded = true;
                
            }
            
        }
    }

    /// <summary>
    /// The score depends on this object's tag. A tag with no branch here adds no score and shows
    /// no popup.
    /// </summary>
    public void AddScore()
    {

        // Tags are compared exactly, so Enemy_1 does not match Enemy_10; every branch does the
        // same three steps with its own KillEnemy value.
        if (gameObject.tag == "Enemy_1")
        {
            // Adds to the shared GameMaster score; with KillEnemy_1_Value 50 and Score 200, Score
            // becomes 250.
            GameMasterClass.Score += GameMasterClass.KillEnemy_1_Value;
            // Appending an empty string turns the int into the popup text, so 50 becomes the
            // string 50.
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_1_Value + "";
            // The player's EnableAndDisable coroutine gets 0.3 seconds and the coin notification
            // object, but runs on this component.
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_2")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_2_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_2_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_3")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_3_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_3_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_4")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_4_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_4_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_5")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_5_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_5_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_6")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_6_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_6_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_7")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_7_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_7_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_8")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_8_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_8_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_9")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_9_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_9_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_10")
        {
            // Enemy_10 onward follow the same pattern; each tag reads only its own value field.
            GameMasterClass.Score += GameMasterClass.KillEnemy_10_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_10_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_11")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_11_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_11_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_12")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_12_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_12_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_13")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_13_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_13_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_14")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_14_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_14_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_15")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_15_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_15_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_16")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_16_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_16_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_17")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_17_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_17_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_18")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_18_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_18_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_19")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_19_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_19_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_20")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_20_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_20_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_21")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_21_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_21_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_22")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_22_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_22_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_23")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_23_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_23_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_24")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_24_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_24_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_25")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_25_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_25_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_26")
        {
            GameMasterClass.Score += GameMasterClass.KillEnemy_26_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_26_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }
        else if (gameObject.tag == "Enemy_27")
        {
            // Enemy_27 is the last tag handled.
            GameMasterClass.Score += GameMasterClass.KillEnemy_27_Value;
            GameMasterClass.PopText_Coin.text = GameMasterClass.KillEnemy_27_Value + "";
            StartCoroutine(player.EnableAndDisable(0.3f, player.PopText_Coin_Notification));
        }


    }

    public void Damage (int damage)
    {
        // Subtracts without a floor; with MaxHealth 100, three hits of 40 leave 60, 20, then -20,
        // and the next Update runs the death branch.
        CurrentHealth -= damage;
        // PlayOneShot does not stop a clip already playing, so rapid hits overlap their sounds;
        // hits after death still play it.
        source.PlayOneShot(GameMasterClass.Hit_Audio);
        // The parent needs an Animation component with a clip named Hurt_RedFlash.
        transform.parent.gameObject.GetComponent<Animation>().Play ("Hurt_RedFlash");
    }

}
