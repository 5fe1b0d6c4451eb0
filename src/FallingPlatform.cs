/*
 * Drops the platform after GameMaster's FallDelay once a collider tagged
 * Player_FallingPlatfrom_Trigger hits it, playing GameMaster's falling clip through an AudioSource
 * added in Start.
 */
using UnityEngine;
using System.Collections;

public class FallingPlatform : MonoBehaviour {


    
    private Rigidbody2D rb2D;
    private GameMaster GameMasterClass;


    private AudioSource source
    {
        get
        {
            return GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>(); 
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
         gameObject.AddComponent<AudioSource>();

    }
	

	void OnCollisionEnter2D(Collision2D col)
	{	
		if(col.collider.CompareTag("Player_FallingPlatfrom_Trigger"))
		StartCoroutine(Fall());
        
	}

	IEnumerator Fall()
	{
        yield return new WaitForSeconds(GameMasterClass.FallDelay);
      source.PlayOneShot(GameMasterClass.FallingPlatform_Audio);
    // Turning off kinematic lets gravity pull the body down, and making the collider a trigger
    // stops it blocking whatever it passes.
    rb2D.isKinematic = false;
    GetComponent<Collider2D>().isTrigger = true;
    yield return 0;
	}




}
