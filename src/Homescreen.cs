/*
 * Main menu that shows or hides the Continue, Levels and new-game UI depending on whether
 * "LatestLevel" exists in PlayerPrefs, loads scenes by build index, stores the mute state under
 * "Mute" and wipes per-level progress for a new game. An interstitial is requested in Awake,
 * before Start tries to show it, and the loaded handler shows it once ready. The new-game and quit
 * confirmation boxes are hidden at Start and opened by the matching buttons.
 */
using UnityEngine;
using UnityEngine.UI;//we need this to control Ui
using GoogleMobileAds.Api;
using System;

public class HomeScreen : MonoBehaviour {
	int LatestLevel;
	public GameObject ContinueButton;
	public GameObject LevelsButton;
	public GameObject NewGameText;
	
	public GameObject NewGame_MessageBox;
	public GameObject Quit_MessageBox;
	
	//Ads:
	private BannerView bannerView;
	private InterstitialAd interstitial;
	
	private float deltaTime = 0.0f;//fps variable
	
	public bool ShowBannerOnStart;
	public bool ShowInterstitialOnStart;
	
	//Buttons:
	public Button AudioButton;
	public Sprite Mute_ButtonImage;
	public Sprite Un_Mute_ButtonImage;
	
	// Use this for initialization
	void Awake () {
	
		//AddBanner:
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
		RequestInterstitial();
		
	}
	
	void Start ()
	{
		
		NewGame_MessageBox.SetActive(false);
		Quit_MessageBox.SetActive(false);
		
		if (PlayerPrefs.HasKey("LatestLevel")){
			LatestLevel = PlayerPrefs.GetInt("LatestLevel");
			NewGameText.SetActive(false);
		}
		else{
			ContinueButton.SetActive(false);
			LevelsButton.SetActive(false);
			NewGameText.SetActive(true);
		}
		
		// A missing "Mute" key reads as 0, so the first launch counts as unmuted.
		if (PlayerPrefs.GetInt("Mute") == 0) 
		{
			AudioButton.image.sprite = Un_Mute_ButtonImage;
		}
		else if (PlayerPrefs.GetInt("Mute") == 1)
		{
			AudioButton.image.sprite = Mute_ButtonImage;
		}
		
		// Called right after the request, so it usually logs "not ready" and the loaded handler
		// shows the ad once it arrives.
		ShowInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	static string outputMessage = string.Empty;
    public static string OutputMessage
    {
        set
        {
            outputMessage = value;
        }
    }
	
	//Buttons:
	public void Continue ()
	{
		// LatestLevel stays 0 when the key is missing, but the Continue button is hidden in that
		// case.
		Application.LoadLevel(LatestLevel);
	}
	public void NewGame ()
	{
		// Existing progress asks for confirmation first; with none, the game starts straight away
		// with SkullNumber 4 at scene index 4.
		if (PlayerPrefs.HasKey("LatestLevel"))
		{
		  NewGame_MessageBox.SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("SkullNumber", 4);
			PlayerPrefs.SetInt("LatestLevel", 4);
			Application.LoadLevel (4);
		}
	}
	public void NewGame_Yes ()
	{
		// ResetGame leaves the plain SkullNumber and LatestLevel keys in place; the next two lines
		// overwrite them.
		ResetGame();
		
		PlayerPrefs.SetInt("SkullNumber", 4);
		PlayerPrefs.SetInt("LatestLevel", 4);
		Application.LoadLevel (4);
		
		NewGame_MessageBox.SetActive(false);
	}
	public void NewGame_No ()
	{
		NewGame_MessageBox.SetActive(false);
	}
	public void Levels()
	{
		Application.LoadLevel (2);
	}
	
	public void Credits ()
	{
		Application.LoadLevel (3);
	}
	
	public void Quit()
	{
		Quit_MessageBox.SetActive(true);
		
	}
	public void Quit_Yes ()
	{
		Application.Quit();
	}
	public void Quit_No ()
	{
		Quit_MessageBox.SetActive(false);
	}
	
	
	public void ResetGame()
	{
		// Deletes the per-level keys for levels 1 to 49 and clears the checkpoint flag, returning
		// level scores and trophies to their unset state.
		for (int x = 1; x<50; x++)
		{
			PlayerPrefs.DeleteKey("LevelHighestScore"+x);
			PlayerPrefs.DeleteKey("AttchivedTropy"+x);
			PlayerPrefs.DeleteKey("SkullNumber"+x);
			PlayerPrefs.SetInt ("CheckPoint_Active", 0);
		}
	}
	
	public void PELMEREN_Website ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=PELMEREN.co&hl=en");
	}
	
	public void HomeScrren ()
	{
		Application.LoadLevel (1);
	}
	public void Mute ()
	{
		// Only 0 and 1 are handled; the stored value flips between them and the sprite follows.
		if (PlayerPrefs.GetInt("Mute") == 0)
		{
			// Pausing the listener and zeroing its volume silences every audio source, not just
			// the menu's.
			AudioListener.pause = true;
			AudioListener.volume = 0;
			
			PlayerPrefs.SetInt("Mute", 1);
		
			AudioButton.image.sprite = Mute_ButtonImage;
		}
		else if (PlayerPrefs.GetInt("Mute") == 1)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
			
			PlayerPrefs.SetInt("Mute", 0);
			
			AudioButton.image.sprite = Un_Mute_ButtonImage;
		}
	}
	
	
	
		/*GOOGLE ADS*/
	private void RequestInterstitial()
	{
		
		string adUnitID ="YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an Interstitial.
		interstitial = new InterstitialAd(adUnitID);
		
		// Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		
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
	
	private void ShowInterstitial()
	{
		if  (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print ("Interstitial is not ready yet.");
		}
	}
	
	
	//InsetrstitialHandleres:
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
		// Each successful load shows the ad immediately, and Awake makes only one request per menu
		// visit.
		ShowInterstitial();
		
	}
	
	/// <summary>
	/// Failure is only logged and no retry is made, so no interstitial appears on this visit.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		MonoBehaviour.print(
		    "HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
		
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed( object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
		
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	
}
