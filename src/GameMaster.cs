/*
 * Central scene object that holds tuning values other scripts read, as Gost_Script does with
 * Bow_Audio, refreshes the score and countdown text every frame, and keeps the skull count in step
 * with PlayerPrefs under "SkullNumber". Start must run before the skull, audio and ad methods are
 * used. It loads the saved skull count, adds the AudioSource that the source property looks up,
 * starts the looping music and requests a banner and an interstitial ad. Gost_Script finds this
 * component through the "GameMaster" tag.
 */
using UnityEngine;
using UnityEngine.UI;//we need this to control Ui testx
using GoogleMobileAds.Api;
using System;


public class GameMaster : MonoBehaviour {
	
	
	//Ads reference
	[Header ("Ads")]
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private float deltaTime = 0.0f;//fps variable
	
	//Coins Refrences:
	[Header ("Coins")]
	public int Score; //coin value Di should be named as "Score"
	public Text PointsText;
	public int CoinValue;
	
	
	//floating text refrences:
	[Header ("PopText")]
	public Text PopText_Coin;
	
	//Time Refreneces:
	[Header ("Time")]
	public float LevelTime;
	public Text TimeText;
	public int RoundedLevelTime;
	
	//AddTime refrences:
	public Text AddTimeText;
	public int ClockValue;
	
	//Enemys values:
	[Header ("Enemys")]
	public float Enemy6_Awareness_Radios;// all other enemys have the same awarness and i changes it from c# code not from the inspector.
	
	
	//Arrow refrenecs:
	[Header ("Arrow")]
	public int MaxArrowsNumber;
	public int CurrentArrowsNumber;
	public int ArrowPatch_Value;
	
	//HealthValues:
	[Header ("Health")]
	public int HealthValue;
	
	//Damage Values:
	public int Spiks_DamageAmount;
	public int Trap_DamageAmount;
	public int Enemy_1_Damage_Amount;
	public int Enemy_2_Damage_Amount;
	public int Enemy_3_Damage_Amount;
	public int Enemy_4_Damage_Amount;
	public int Enemy_5_Damage_Amount;
	public int Enemy_6_Damage_Amount;
	public int Enemy_7_Damage_Amount;
	public int Enemy_8_Damage_Amount;
	public int Enemy_9_Damage_Amount;
	public int Enemy_10_Damage_Amount;
	public int Enemy_11_Damage_Amount;
	public int Enemy_12_Damage_Amount;
	public int Enemy_13_Damage_Amount;
	public int Enemy_14_Damage_Amount;
	public int Enemy_15_Damage_Amount;
	public int Enemy_16_Damage_Amount;
	public int Enemy_17_Damage_Amount;
	public int Enemy_18_Damage_Amount;
	public int Enemy_19_Damage_Amount;
	public int Enemy_20_Damage_Amount;
	public int Enemy_21_Damage_Amount;
	public int Enemy_22_Damage_Amount;
	public int Enemy_23_Damage_Amount;
	public int Enemy_24_Damage_Amount;
	public int Enemy_25_Damage_Amount;
	public int Enemy_26_Damage_Amount;
	public int Enemy_27_Damage_Amount;
	
	//KillEnemys SCORE Values:
	public int KillEnemy_1_Value = 1;
	public int KillEnemy_2_Value = 3;
	public int KillEnemy_3_Value = 2;
	public int KillEnemy_4_Value = 3;
	public int KillEnemy_5_Value = 3;
	public int KillEnemy_6_Value = 4;
	public int KillEnemy_7_Value = 5;
	public int KillEnemy_8_Value = 6;
	public int KillEnemy_9_Value = 5;
	public int KillEnemy_10_Value = 2;
	public int KillEnemy_11_Value = 2;
	public int KillEnemy_12_Value = 2;
	public int KillEnemy_13_Value = 2;
	public int KillEnemy_14_Value = 3;
	public int KillEnemy_15_Value = 2;
	public int KillEnemy_16_Value = 2;
	public int KillEnemy_17_Value = 2;
	public int KillEnemy_18_Value = 2;
	public int KillEnemy_19_Value = 2;
	public int KillEnemy_20_Value = 2;
	public int KillEnemy_21_Value = 2;
	public int KillEnemy_22_Value = 3;
	public int KillEnemy_23_Value = 4;
	public int KillEnemy_24_Value = 6;
	public int KillEnemy_25_Value = 2;
	public int KillEnemy_26_Value = 4;
	public int KillEnemy_27_Value = 2;
	
	//Super Values:
	[Header ("Super")]
	public float SuperTime;
	
	//Skulls Values:
	[Header ("Skulls")]
	public int LevelSkullNumber;
	public int CurrentSkullsNumber;
	public Text Sulls_NumberText;
	
	//Trophy Values:
	[Header ("Trophy")]
	public int GoldValue;
	public int SilverValue;
	public int BronzeValue;
	
	//Platforms Values:
	[Header ("Platforms")]
	public int FallDelay;
	
	//Audio Values:
	public AudioClip BackgroundMusic;
	public AudioClip Coin_Audio;
	public AudioClip Swing_Audio;
	public AudioClip Hit_Audio;
	public AudioClip RunOnGrass;
	public AudioClip Jump_Audio;
	public AudioClip Wall_Slide_Audio;
	public AudioClip Player_damage_Audio;
	public AudioClip Skull_Audio;
	public AudioClip Clock_Audio;
	public AudioClip TimesUp_Audio;
	public AudioClip Life_Audio;
	public AudioClip FallingPlatform_Audio;
	public AudioClip Enemy_Hurt_Audio;
	public AudioClip Super_Audio;
	public AudioClip Bow_Audio;
	public AudioClip ArrowPatch_Audio;
	
	/// <summary>
	/// Looks the component up on every access rather than caching it, so it returns null until
	/// Start has added the AudioSource.
	/// </summary>
	AudioSource source
	{
		get{
			return GetComponent<AudioSource>();
		}
	}
	
	
	
	void Start()
	{	
		//Skull:
		CurrentSkullsNumber = PlayerPrefs.GetInt("SkullNumber");
		Sulls_NumberText.text = "X " +CurrentSkullsNumber ;
		
		//Audio:
		gameObject.AddComponent<AudioSource>();
		// Each of these assignments replaces the one before, and the BackgroundMusic assignment
		// below replaces the last, so the source ends up holding only the music; short sounds are
		// played with PlayOneShot instead, as Gost_Script does.
		source.clip = Coin_Audio;
		source.clip = Swing_Audio;
		source.clip = Hit_Audio;
		source.clip = RunOnGrass;
		source.clip = Player_damage_Audio;
		source.clip = Skull_Audio;
		source.clip = Clock_Audio;
		source.clip = TimesUp_Audio;
		source.clip = Life_Audio;
		source.clip = FallingPlatform_Audio;
		source.clip = Enemy_Hurt_Audio;
		source.clip = Jump_Audio;
		source.clip = Wall_Slide_Audio;
		source.clip = Super_Audio;
		source.clip = Bow_Audio;
		source.clip = ArrowPatch_Audio;
		
		source.playOnAwake = false;
		
		source.clip = BackgroundMusic;
		source.loop = true;
		source.Play();
		
		
		//AddBanner:
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
		RequestBanner();
		RequestInterstitial();
		
	}
	
	
	void Update()
	{
		// Rebuilt every frame, so a change to Score made by any script shows without a callback.
		PointsText.text = "score  " + Score;
		
		// Counts down by each frame's elapsed seconds and can go below zero, since nothing here
		// clamps it; RoundToInt gives the whole seconds shown, e.g. 59.6 left shows "Time  60".
		LevelTime -= Time.deltaTime;
		RoundedLevelTime = Mathf.RoundToInt (LevelTime);
		TimeText.text = "Time  " + RoundedLevelTime;
		
		AddTimeText.text = "ADDED " + ClockValue;
	}
	
	
	
	//Skull Functions:
	public void RemoveOneSkull ()
	{
		// Unlike AddOneSkull this doesn't write PlayerPrefs, so the stored count keeps its earlier
		// value until the next AddOneSkull or reset saves one.
		CurrentSkullsNumber --;
		Sulls_NumberText.text = "X " + CurrentSkullsNumber;
	}
	public void AddOneSkull ()
	{
		CurrentSkullsNumber ++;
		Sulls_NumberText.text = "X " + CurrentSkullsNumber;
		
		// Saved right away so the count survives a scene reload; Start reads it back.
		PlayerPrefs.SetInt("SkullNumber", CurrentSkullsNumber);
	}
	
	//RESET Game Function:
	//This function should be embeded in the same gameobject with the gameMaster script:
	//This function is called when any player dies
	public void Reset_PlayerPref_Values ()
	{
		// Restores the stored count to this level's starting LevelSkullNumber, so the next Start
		// shows that rather than the count reached before the player died.
		PlayerPrefs.SetInt ("SkullNumber", LevelSkullNumber);
		
		//deactivate the check point
		PlayerPrefs.SetInt ("CheckPoint_Active", 0);
	}
	
	
	//FPS Shit:	
	public GUIStyle textStyle;
    /// <summary>
    /// Draws an empty label with textStyle at a fixed screen-pixel rectangle on every GUI event.
    /// </summary>
    void OnGUI()
    {
		GUI.Label(new Rect(450, 5, 30, 30), string.Empty, textStyle);
    }
    
	static string outputMessage = string.Empty;
    /// <summary>
    /// Write-only; the value goes into a static field shared by all instances.
    /// </summary>
    public static string OutputMessage
    {
        set
        {
            outputMessage = value;
        }
    }
	
	
	
	/*GOOGLE ADS*/
	private void RequestBanner()
	{
		// Called once from Start; the Show, Hide and Destroy banner methods all dereference
		// bannerView, so they need this to have run first.
		string adUnitID ="YOUR_BANNER_AD_UNIT_ID"; 
	
		 // Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(adUnitID, AdSize.Banner, AdPosition.Bottom);
		
		bannerView.LoadAd(createAdRequest());
	} 
	
	
	/// <summary>
	/// The ad loads asynchronously and no load event is subscribed here, so ShowInterstitial shows
	/// it only if called after loading has finished.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitID ="YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an Interstitial.
		interstitial = new InterstitialAd(adUnitID);
		
		interstitial.LoadAd(createAdRequest());	
		
	}
	
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder ()
				.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("YOUR_TEST_DEVICE_ID") //test device id
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", "9B30FF")
				
				.Build();
	}
	
	public void ShowInterstitial()
	{
		// An ad that isn't loaded yet is only logged, not queued; a later call is needed to show
		// it.
		if  (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print ("Interstitial is not ready yet.");
		}
	}
	public void ShowBanner()
	{
		bannerView.Show();
	}
	public void HideBanner()
	{
		bannerView. Hide();
	}
	public void DestroyBanner()
	{
		bannerView.Destroy();
	}
	
}
