/*
 * Drives the player character in a 2D platformer. Each frame Update reads desktop input or the
 * CnControls on-screen input, flips facing, handles jumps, double jumps and wall slides, and
 * checks health and the level timer, while FixedUpdate applies horizontal force, clamps and damps
 * velocity and counts down super time. Trigger contacts collect pickups that change score, health,
 * time, arrows and skulls on the shared GameMaster, and they also save checkpoints and finish the
 * level. Damage, the damage cooldown and super time all share the invincible flag. Checkpoints and
 * skull counts persist through PlayerPrefs, so a death that reloads the scene resumes from the
 * saved checkpoint in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using CnControls;

public class Player_script : MonoBehaviour {

	private Vector3 old_possition;
	
	/// <summary>
	/// This class only reads grounded; wallSliding is set while clinging to a wall, cleared only on
	/// landing away from one, and blocks normal jumps while set.
	/// </summary>
	public bool grounded, CanDubleJump, wallCheck, wallSliding;

	/// <summary>
	/// Shared by the damage cooldown and super time; while true, Damage does nothing.
	/// </summary>
	public bool invincible;

	/// <summary>
	/// While true, FixedUpdate counts Temp_SuperTime down and writes it to SuperTime_Text.
	/// </summary>
	public bool StartSuperTime;

	/// <summary>
	/// Keeps invincible set when a damage cooldown ends during super time.
	/// </summary>
	public bool IsSupper;

	public bool Arrow_attacking;

	public int CurrentHealth;

	public int NextLevel_IndxNumber;

	private Rigidbody2D rb2D;

	private Animator anim;

	public Transform wallCheckPoint;

	public LayerMask wallLayerMask;

	private GameMaster GameMasterClass;

	private FinishLevel FinishLevelClass;

	private Arrow_WeaponScript ArrowScriptClass;

	public GameObject DeathUI, FinishLevel_UI, AddedTime_Notification, AlmostTimeEnd_Notification, AlmostTimeEnd_Notification_2, SuperPlayer_Notification, PopText_Coin_Notification, CheckPoint_Notification;

	/// <summary>
	/// Force per unit of horizontal input applied each physics step.
	/// </summary>
	private float speed = 75F;

	private float MaxSpeed = 75F;

	/// <summary>
	/// Upward force for ground and double jumps; wall jumps scale it by (-4, 2) or (4, 2).
	/// </summary>
	private float JumpPower = 300F;

	public bool IsFacingRight = true;

	public bool IsUsingSword = true;

	public int MaxHealth = 5;
	
	/// <summary>
	/// Seconds of invincibility after each hit that gets through.
	/// </summary>
	public float HealthDamage_Delay = 5.0f;
	
	private float Current_posstion;

	public Text SuperTime_Text;

	/// <summary>
	/// Remaining super time shown on screen, reset from GameMaster.SuperTime when super time
	/// starts.
	/// </summary>
	private float Temp_SuperTime;

	public Sprite Sword_ButtonImage, Arrow_ButtonImage, CheckPoint_ActiveImage;

	private Button SwitchButton;

	/// <summary>
	/// Each of these three properties looks up the first AudioSource on this object on every call,
	/// so they all play through one component and an isPlaying check on any of them sees a clip
	/// started by another.
	/// </summary>
	AudioSource source{

		get {
			return GetComponent<AudioSource>();
		}

	}

	AudioSource source2{

		get {
			return GetComponent<AudioSource>();
		}
		
	}

	AudioSource PickUps_Audio_source{
		
		get {
			return GetComponent<AudioSource>();
		}
		
	}

	void Start () {

		rb2D = gameObject.GetComponent<Rigidbody2D> ();

		anim = gameObject.GetComponent<Animator> ();

		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster> ();

		FinishLevelClass = GameObject.FindGameObjectWithTag ("FinishLevel").GetComponent<FinishLevel> ();

		ArrowScriptClass =  GameObject.FindGameObjectWithTag("Arrow_WeaponScript").GetComponent<Arrow_WeaponScript> ();

		// Restoring the checkpoint needs GameMasterClass already set because it writes score and
		// time into it, and it runs before old_possition is read so that value holds the restored
		// position.
		CheckPoint_Player_Position ();

		old_possition = rb2D.transform.position;

		// Health starts full on every scene load, including reloads after losing a skull.
		CurrentHealth = MaxHealth;

		DeathUI.SetActive (false);

		AddedTime_Notification.SetActive (false);

		AlmostTimeEnd_Notification.SetActive (false);

		AlmostTimeEnd_Notification_2.SetActive (false);

		SuperPlayer_Notification.SetActive (false);

		CheckPoint_Notification.SetActive (false);

		// Keeps collisions from tipping the character over.
		rb2D.freezeRotation = true;

		// The audio properties above need an AudioSource on this object; one is added here at
		// start.
		gameObject.AddComponent<AudioSource> ();

		// Needs a scene object named SwitchButton with a Button component; SwitchWeapon swaps its
		// sprite.
		SwitchButton = GameObject.Find ("SwitchButton").GetComponent<Button> ();

	}

	void Update () {

		anim.SetBool ("Grounded", grounded);

		anim.SetFloat ("Speed", Mathf.Abs (rb2D.velocity.x));

		anim.SetBool ("Arrow_Attacking", ArrowScriptClass.attacking);

		// Desktop builds read Unity's Input axes; other devices read the CnControls input with the
		// same axis and button names.
		if( SystemInfo.deviceType == DeviceType.Desktop ){

			if (Input.GetAxis("Horizontal") < -0.1f){

				// A negative x scale mirrors the sprite to face left, and the 1.2 magnitude keeps
				// the character's size. Footstep audio starts only when grounded and nothing is
				// playing on the shared source.
				transform.localScale = new Vector3(-1.2f , 1.2f, 1.2f);

				IsFacingRight = false ;

				if(grounded && !source.isPlaying){

					source.clip = GameMasterClass.RunOnGrass;
					
					source.Play();

				}

			}if (Input.GetAxis("Horizontal") > 0.1f){
				
				transform.localScale = new Vector3(1.2f , 1.2f, 1.2f) ;
				
				IsFacingRight = true ;
				
				if(grounded && !source.isPlaying){
					
					source.clip = GameMasterClass.RunOnGrass;
					
					source.Play();
					
				}
			}
		} else {

			if (CnInputManager.GetAxis("Horizontal") < -0.1f){
			
			transform.localScale = new Vector3(-1.2f , 1.2f, 1.2f);
			
			IsFacingRight = false ;
			
			if(grounded && !source.isPlaying){
				
				source.clip = GameMasterClass.RunOnGrass;
				
				source.Play();
				
			}
			
		}if (CnInputManager.GetAxis("Horizontal") > 0.1f){
			
			transform.localScale = new Vector3(1.2f , 1.2f, 1.2f) ;
			
			IsFacingRight = true ;
			
			if(grounded && !source.isPlaying){
				
				source.clip = GameMasterClass.RunOnGrass;
				
				source.Play();
				
			}
		}
		}


		if (SystemInfo.deviceType == DeviceType.Desktop) {

						// A grounded jump arms one double jump, and an airborne press spends it.
						// Both are refused while wallSliding, which stays set until the player
						// lands away from a wall.
						if (Input.GetButtonDown ("Jump") && grounded && !wallSliding) {
			
								rb2D.AddForce (Vector2.up * JumpPower);
				
								CanDubleJump = true;
				
								if(!source2.isPlaying){
					
										source2.clip = GameMasterClass.Jump_Audio;
										
										source2.Play ();
										
								}
								
						} else if (Input.GetButtonDown ("Jump") && !grounded && !wallSliding) {
								
								if (CanDubleJump) {
									
										rb2D.AddForce (Vector2.up * JumpPower / 1);
								
										CanDubleJump = false;
								
										if(!source2.isPlaying){
					
												source2.clip = GameMasterClass.Jump_Audio;
										
												source2.Play ();
										
										}
								}
						}
			

		}
		
		else if (CnInputManager.GetButtonDown ("Jump")  && grounded && !wallSliding) {
			
			rb2D.AddForce (Vector2.up * JumpPower);
			
			CanDubleJump = true;
			
			if(!source2.isPlaying){
				
				source2.clip = GameMasterClass.Jump_Audio;
				
				source2.Play ();
				
			}
			
		} else if (CnInputManager.GetButtonDown ("Jump") && !grounded && !wallSliding) {
			
			if (CanDubleJump) {
				
				rb2D.AddForce (Vector2.up * JumpPower / 1);
				
				CanDubleJump = false;
				
				if(!source2.isPlaying){
					
					source2.clip = GameMasterClass.Jump_Audio;
					
					source2.Play ();
					
				}
			}
		}
		

		// Overlaps a 0.1-unit circle at wallCheckPoint against wallLayerMask to detect a wall in
		// front.
		wallCheck = Physics2D.OverlapCircle (wallCheckPoint.position, 0.1f, wallLayerMask.value);

		if (grounded == false) {

			if(SystemInfo.deviceType == DeviceType.Desktop){

						// && binds before ||, so this reads as (facing right and axis above 0.1)
						// or (facing left and axis below -0.1).
						if ( IsFacingRight && Input.GetAxis("Horizontal") > 0.1f || !IsFacingRight && Input.GetAxis("Horizontal") < -0.1f){

								// Sliding pins vertical speed at -0.7 so the fall is slow. A jump
								// press pushes away from the wall: facing right gives (-4, 2) ×
								// 300 = (-1200, 600).
								if(wallCheck == true){

										rb2D.velocity = new Vector2 (rb2D.velocity.x, -0.7f);

										wallSliding = true;

										if(!source2.isPlaying){

												source2.clip = GameMasterClass.Wall_Slide_Audio;

												source2.Play();

										}
					
					
										if (Input.GetButtonDown ("Jump")) {
						
												if(IsFacingRight){
						
														rb2D.AddForce(new Vector2(-4f, 2f) * JumpPower); 
						
												}else{
						
														rb2D.AddForce(new Vector2(4f, 2f) * JumpPower); 
						
												}
						
										}
					
								}

						}

			}else {

				if ( IsFacingRight && CnInputManager.GetAxis("Horizontal") > 0.1f || !IsFacingRight && CnInputManager.GetAxis("Horizontal") < -0.1f){
					
					if(wallCheck == true){
						
						rb2D.velocity = new Vector2 (rb2D.velocity.x, -0.7f);
						
						wallSliding = true;
						
						if(!source2.isPlaying){
							
							source2.clip = GameMasterClass.Wall_Slide_Audio;
							
							source2.Play();
							
						}
						
						
						if (CnInputManager.GetButtonDown ("Jump")) {
							
							if(IsFacingRight){
								
								rb2D.AddForce(new Vector2(-4f, 2f) * JumpPower); 
								
							}else{
								
								rb2D.AddForce(new Vector2(4f, 2f) * JumpPower); 
								
							}
							
						}
						
					}
					
				}
			}
		}

		// wallSliding clears only when touching ground with no wall contact.
		if (wallCheck == false && grounded) {

			wallSliding = false;

		}

		// Health pickups can overshoot, so health is clamped to MaxHealth here. Health at or below
		// zero calls Die on every frame the condition holds.
		if (CurrentHealth > MaxHealth) {

			CurrentHealth = MaxHealth;

		}

		if (CurrentHealth <= 0.0f) {

			Die ();

		}

		// Above 20 seconds both warnings are hidden, from 10 to 20 the first shows, and at 10 or
		// below the second shows and the times-up clip replays whenever the shared source is idle.
		// For example, at 15 the first shows; at 8 the second shows while the first keeps its last
		// state.
		if (GameMasterClass.LevelTime <= 20.0f && GameMasterClass.LevelTime > 10.0f) {
			
			AlmostTimeEnd_Notification.SetActive(true);
			AlmostTimeEnd_Notification_2.SetActive(false);
			
		}
		// if is less than 10.0f.
		else if (GameMasterClass.LevelTime <= 10.0f) {
			
			AlmostTimeEnd_Notification_2.SetActive(true);
			
			if(!source.isPlaying){
				
				source.clip = GameMasterClass.TimesUp_Audio;
				
				source.Play();
				
			}
			
		} else if (GameMasterClass.LevelTime > 5.0f) {
			
			AlmostTimeEnd_Notification.SetActive(false);
			AlmostTimeEnd_Notification_2.SetActive(false);
			
		} if (GameMasterClass.LevelTime <= 0.0f) {
			
			// This check sits outside the warning chain, so a timer at or below zero calls Die
			// every frame.
			Die ();
			
		}
		
		old_possition = rb2D.transform.position;
		
	}

	void FixedUpdate(){

		float h;

		if (SystemInfo.deviceType == DeviceType.Desktop) {

						h = Input.GetAxis ("Horizontal");

		} else {

			h = CnInputManager.GetAxis ("Horizontal");


		}

		// Force is speed times the axis value; a full right axis of 1 adds 75 units of force.
		rb2D.AddForce (Vector2.right * speed * h);

		
		// X velocity is clamped to ±MaxSpeed and then scaled to 75% each step, so at the cap 75
		// becomes 56.25 and coasting fades quickly once input stops.
		if (rb2D.velocity.x > MaxSpeed) {

			rb2D.velocity = new Vector2 (MaxSpeed, rb2D.velocity.y);

		}

		if (rb2D.velocity.x < -MaxSpeed) {

			rb2D.velocity = new Vector2 (-MaxSpeed, rb2D.velocity.y);

		}

		Vector3 easeVelocity = rb2D.velocity;

		easeVelocity.y = rb2D.velocity.y;

		easeVelocity.z = 0.0f;

		easeVelocity.x *= 0.75f;

		if (grounded || !grounded) {

			rb2D.velocity = easeVelocity;


		}

		// Counts down in the physics step and shows the rounded value, so 4.6 shows 5. The wait in
		// SuperTime decides when super time actually ends.
		if (StartSuperTime) {
						
						Temp_SuperTime -= Time.deltaTime;

						int DisplayAsInt = Mathf.RoundToInt(Temp_SuperTime);
						
						SuperTime_Text.text = string.Empty + DisplayAsInt;
		}
	}

	/// <summary>
	/// Every tag test is a separate if, so one collider is checked against all of them. KillEnemy
	/// runs for each trigger and tests its own tag.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){

		// Handle collecting cions.
		if ( col.CompareTag ("Coin") ) {

			PickUps_Audio_source.PlayOneShot(GameMasterClass.Coin_Audio);

			Destroy (col.gameObject);

			GameMasterClass.Score += GameMasterClass.CoinValue;

			GameMasterClass.PopText_Coin.text = GameMasterClass.CoinValue + string.Empty;

			StartCoroutine(EnableAndDisable(0.3f, PopText_Coin_Notification));

		}

		// handle collecting lifes.
		if (col.CompareTag ("Life")) {

			// A life is collected only below 5 health; at 5 the pickup stays in the scene.
			if(CurrentHealth == 5){
			}else if(CurrentHealth < 5){

				PickUps_Audio_source.PlayOneShot(GameMasterClass.Life_Audio);

				Destroy(col.gameObject);

				CurrentHealth += GameMasterClass.HealthValue;

			}


		}

		// handle collecting clock.
		if (col.CompareTag ("Clock")) {
						
			PickUps_Audio_source.PlayOneShot(GameMasterClass.Clock_Audio);
			
			Destroy(col.gameObject);
			
			GameMasterClass.LevelTime += GameMasterClass.ClockValue;

			StartCoroutine(EnableAndDisable(3.0f, AddedTime_Notification));

		}

		// handle collecting skulls.
		if (col.CompareTag ("Skull")) {

			PickUps_Audio_source.PlayOneShot(GameMasterClass.Skull_Audio);
			
			Destroy(col.gameObject);
			
			GameMasterClass.AddOneSkull();

		}

		// handle collecting arrows.
		if (col.CompareTag ("ArrowPatch")) {

						// Arrows are collected at 9 or fewer: the patch value is added and clamped
						// to MaxArrowsNumber. At 10 or more the pickup stays and the pop text
						// shows Full.
						if (GameMasterClass.CurrentArrowsNumber <= 9) {
				
						PickUps_Audio_source.PlayOneShot(GameMasterClass.ArrowPatch_Audio);
			
						Destroy (col.gameObject);
			
						GameMasterClass.CurrentArrowsNumber += GameMasterClass.ArrowPatch_Value;

						if (GameMasterClass.CurrentArrowsNumber > GameMasterClass.MaxArrowsNumber) {
								
								GameMasterClass.CurrentArrowsNumber = GameMasterClass.MaxArrowsNumber;
						}
				
				
				} else if (GameMasterClass.CurrentArrowsNumber >= 10) {
						
						GameMasterClass.PopText_Coin.text = "Full";

						StartCoroutine(EnableAndDisable(0.3f, PopText_Coin_Notification));
						
				}

		}

		// Handle collecting super item.
		if (col.CompareTag ("Super")) {

			PickUps_Audio_source.PlayOneShot(GameMasterClass.Super_Audio);

			Destroy(col.gameObject);

			TurnSuper ();

		}

		// handle touching the finish level point.
		if (col.CompareTag ("Portal")) {

			FinishLevel_UI.SetActive (true);

			FinishLevelClass.CheckLatestLevel ();
			
			FinishLevelClass.ShowHighScore();

			// Call ShowBanner functions from GameMaster class.
			GameMasterClass.ShowBanner();

		}

		// The active sprite marks a checkpoint already taken, so touching it again saves nothing.
		// CheckPoint_Player_Position reads the position, score and time back under these same
		// keys.
		if (col.CompareTag ("CheckPoint") && col.gameObject.GetComponent<SpriteRenderer> ().sprite != CheckPoint_ActiveImage) {

						StartCoroutine (EnableAndDisable (4, CheckPoint_Notification));

						col.gameObject.GetComponent<SpriteRenderer> ().sprite = CheckPoint_ActiveImage;

						PlayerPrefs.SetFloat ("CheckPoint_Position.x", col.gameObject.transform.position.x);

						PlayerPrefs.SetFloat ("CheckPoint_Position.y", col.gameObject.transform.position.y);

						PlayerPrefs.SetFloat ("CheckPoint_Position.z", col.gameObject.transform.position.z);

						PlayerPrefs.SetInt ("CheckPoint_Active", 1);

						PlayerPrefs.SetInt ("CheckPoint_Scroe", GameMasterClass.Score);

						PlayerPrefs.SetFloat ("CheckPoint_Time", GameMasterClass.LevelTime);
				}


		// Zooms the camera to size 3 inside a zoom area; OnTriggerExit2D restores 5.663404.
		if (col.CompareTag ("Zoom Area")) {
			
			Camera.main.orthographicSize = 3;
			
		} 

		KillEnemy (col);


		if (col.CompareTag ("Instant Death Objects")) {

			// Zero health makes the next Update call Die.
			CurrentHealth = 0;

		}
	}

	void OnTriggerExit2D(Collider2D col){

	if (col.CompareTag ("Zoom Area")) {

						Camera.main.orthographicSize = 5.663404f;

				} 
		}
		
		
		/// <summary>
		/// Shows an object, waits, then hides it. Calls on one object are not coordinated, so the
		/// earliest to finish hides it and cuts short a later call's window.
		/// </summary>
		public IEnumerator EnableAndDisable(float WaitFor, GameObject ObjectToHideAndShow){

				ObjectToHideAndShow.SetActive (true);

				yield return new WaitForSeconds(WaitFor);
						
				ObjectToHideAndShow.SetActive (false);


		}


		// Kill an enamy &add value to the score.
		private void KillEnemy(Collider2D col){

						// Adds to the score and destroys the parent of the hit collider, so the
						// defeat trigger must sit on a child of the enemy.
						if (col.CompareTag ("Enemy_1 Defete")) {

								GameMasterClass.Score += GameMasterClass.KillEnemy_1_Value;

								Destroy(col.transform.parent.gameObject);
						}
		}
		
		// Switch between the sword and the bow.
		public void SwitchWeapon(){

				// Toggles between sword and bow, playing the bow or swing clip and swapping the
				// switch button's sprite to match.
				if (IsUsingSword) {

						PickUps_Audio_source.PlayOneShot(GameMasterClass.Bow_Audio);

						SwitchButton.image.sprite = Arrow_ButtonImage;

						IsUsingSword = false;

				} else if(!IsUsingSword){

						PickUps_Audio_source.PlayOneShot(GameMasterClass.Swing_Audio);

						SwitchButton.image.sprite = Sword_ButtonImage;

						IsUsingSword = true;
				}

		}

		// Call SuperTime functio with the default time to start super time mode.
		private void TurnSuper(){

				// The super state and its notification both last GameMaster.SuperTime seconds.
				StartCoroutine (SuperTime (GameMasterClass.SuperTime));

				StartCoroutine (EnableAndDisable (GameMasterClass.SuperTime, SuperPlayer_Notification));
		}

		// Handle super time, make the player invincible and not taking any damge during this duration of time.
		private IEnumerator SuperTime(float WaitFor){

						// Sets invincible and IsSupper together and clears both when the wait
						// ends, even if a damage cooldown is still running. A second super pickup
						// starts another coroutine, and the first one to finish clears the flags.
						StartSuperTime = true;
			
						Temp_SuperTime = GameMasterClass.SuperTime;
			
						invincible = true;
		
						IsSupper = true;

						yield return new WaitForSeconds (WaitFor);

						invincible = false;
		
						IsSupper = false;

						StartSuperTime = false;

		}

		// if there is a CheckPoint active we either spawn the player to the check point postion.
		private void CheckPoint_Player_Position(){
		
										// GetInt returns 0 for a missing key, so a first run
										// counts as having no active checkpoint and any stored
										// position keys are deleted. When the flag is 1, the saved
										// position, score and time are restored.
										int CheckPoint_Active = PlayerPrefs.GetInt ("CheckPoint_Active");
		
										if (CheckPoint_Active == 0) {
			
												PlayerPrefs.DeleteKey ("CheckPoint_Position.x");
			
												PlayerPrefs.DeleteKey ("CheckPoint_Position.y");
			
												PlayerPrefs.DeleteKey ("CheckPoint_Position.z");
			
		} else if (CheckPoint_Active == 1) {
												
												float x = PlayerPrefs.GetFloat ("CheckPoint_Position.x");
			
												float y = PlayerPrefs.GetFloat ("CheckPoint_Position.y");			
			
												float z = PlayerPrefs.GetFloat ("CheckPoint_Position.z");

												gameObject.transform.position = new Vector3 (x, y, z);
			
												GameMasterClass.Score = PlayerPrefs.GetInt ("CheckPoint_Scroe");
			
												GameMasterClass.LevelTime = PlayerPrefs.GetFloat ("CheckPoint_Time");
			}
	}

	// Handle the player getting damage.
	public void Damage(int damage){

		// A hit while invincible is ignored entirely, with no sound or flash. Otherwise health
		// drops, Hurt_RedFlash plays and a cooldown of HealthDamage_Delay seconds starts.
		if (!invincible) {

				CurrentHealth -= damage;

				source.PlayOneShot (GameMasterClass.Player_damage_Audio);

				gameObject.GetComponent<Animation> ().Play ("Hurt_RedFlash");

				StartCoroutine(WaitFor(HealthDamage_Delay));

		}

	}

	// Handle we don't take damage again after getting damage instantly.
	private IEnumerator WaitFor(float WaitFor){

		invincible = true;

		yield return new WaitForSeconds (WaitFor);

		// If super time is running when the cooldown ends, invincibility is left for SuperTime to
		// clear.
		if (!IsSupper) {

		    invincible = false;

		}

	}

	// Handle knockback objects when we get touch by a damage object.
	public IEnumerator Knockback(float KnockDuration, float KnockbackPower, Vector3 KnockbackDirection ){

				// Zeroes vertical speed, then each frame until KnockDuration passes adds a force
				// of x = -10 × direction.x and y = direction.y + power. The z value is dropped
				// when the vector becomes a 2D force.
				float timer = 0.0f;

				rb2D.velocity = new Vector2 (rb2D.velocity.x, 0.0f);
		
				// One push a frame until KnockDuration has passed.
				while (KnockDuration > timer) {
			
						timer += Time.deltaTime;
			
						rb2D.AddForce(new Vector3(KnockbackDirection.x * - 10, KnockbackDirection.y + KnockbackPower, transform.position.z));
			
						yield return 0;
				}

	}

	// Handle the player dies.
	private void Die(){

		// At one skull or fewer the run ends: the death screen shows, SkullNumber resets to the
		// level's starting count and the checkpoint is cleared. Otherwise one skull is spent, the
		// count is saved and the scene reloads, resuming at the saved checkpoint.
		if (GameMasterClass.CurrentSkullsNumber <= 1) {

						DeathUI.SetActive (true);

						CurrentHealth = 0;

						PlayerPrefs.SetInt ("SkullNumber", GameMasterClass.LevelSkullNumber);

						PlayerPrefs.SetInt ("CheckPoint_Active", 0);

		} else if(GameMasterClass.CurrentSkullsNumber > 0) {
			
			GameMasterClass.RemoveOneSkull();

			PlayerPrefs.SetInt ("SkullNumber",GameMasterClass.CurrentSkullsNumber);
			
			Application.LoadLevel(Application.loadedLevel);
		}

	}

}
