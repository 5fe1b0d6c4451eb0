/*
 * Drives the pause screen from two flags: the pause key or Pause_Clicked toggles paused, Help
 * toggles HelpCheck, and Update turns them each frame into the visible panel, the time scale and
 * the banner state. hiddenBanner records whether this script last hid or showed the banner, so
 * ShowBanner and HideBanner run once per change instead of every frame. InGameAdControl also shows
 * and hides the banner by LevelTime while unpaused. The remaining public methods are button
 * handlers for mute, resume, restart, main menu and a two-step quit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause_Menu : MonoBehaviour 
{
	public GameObject PauseUI;                              //reference to pause UI
	public GameObject HelpUI;
	private bool paused;                                    //is the game paused ?
	private bool HelpCheck;
	private GameMaster GameMasterClass;
	public Button AudioButton;
	private bool IsPlayingMusic = true;
	public Sprite Mute_ButtonImage;
	public Sprite Un_Mute_ButtonImage;
    public GameObject Quit_MessageBox;

    /// <summary>
    /// True means this script last hid the banner; Start hides it, so the initial true matches.
    /// </summary>
    public bool hiddenBanner = true;
	
	void Start () 
	{
		PauseUI.SetActive(false);
		HelpUI.SetActive(false);
        Quit_MessageBox.SetActive(false);
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
		
		// A missing Mute key reads as 0, giving the unmuted sprite; any value other than 0 or 1
		// leaves the sprite set in the scene.
		if (PlayerPrefs.GetInt ("Mute") == 0)
		{
			AudioButton.image.sprite = Un_Mute_ButtonImage;
		}
		else if (PlayerPrefs.GetInt ("Mute") == 1)
		{
			AudioButton.image.sprite = Mute_ButtonImage;
		}
        GameMasterClass.HideBanner();
	}

	void Update () 
	{
		if (Input.GetButtonDown("Pause"))                       //if player hits the pause button
		{
			paused = !paused;                                   //toggle pause
		}
		
		// Unpausing hides help as well, so Resume or the pause key also leaves the help panel.
		if (paused && !HelpCheck)                                        //if paused = true
		{
			PauseUI.SetActive(true);                            //show the pause menu
			HelpUI.SetActive(false);
			// Time stays frozen while help shows, because the help branch below leaves timeScale
			// as set here.
			Time.timeScale = 0;                                 //stop time
            if (hiddenBanner == true)
            {
                GameMasterClass.ShowBanner();
                hiddenBanner = false;
            }
		}
		if (!paused)                                                     //if it's not paused
		{
			PauseUI.SetActive(false);                           //hide the pause menu
			HelpUI.SetActive(false);
			// Clearing HelpCheck here means the next pause always opens the pause menu, not help.
			HelpCheck = false;
			Time.timeScale = 1;                                 //time is normal speed
            if (hiddenBanner == false)
            {
                GameMasterClass.HideBanner();
                hiddenBanner = true;
            }
		}
		if (paused && HelpCheck)
		{
			// Help replaces the pause menu and hides the banner; switching back to the pause menu
			// shows it again through the first branch.
			PauseUI.SetActive(false);
			HelpUI.SetActive(true);
            if (hiddenBanner == false)
            {
                GameMasterClass.HideBanner();
                hiddenBanner = true;
            }
		}

        InGameAdControl();
	}
	
	public void Mute()
	{
		// Toggles the stored Mute flag between 0 and 1, silencing the AudioListener when muting;
		// any other stored value makes this do nothing.
		if (PlayerPrefs.GetInt ("Mute") == 0)
		{
			AudioListener.pause = true;
			AudioListener.volume = 0;
			PlayerPrefs.SetInt ("Mute",1);
			AudioButton.image.sprite = Mute_ButtonImage;
		}
		else if (PlayerPrefs.GetInt ("Mute") == 1)
		{
			AudioListener.pause = false;
			AudioListener.volume = 1;
			PlayerPrefs.SetInt ("Mute",0);
			AudioButton.image.sprite = Un_Mute_ButtonImage;
		}
	}
	
	public void Resume()
	{
		paused = false;
        if (hiddenBanner == false)
        {
            GameMasterClass.HideBanner();
            hiddenBanner = true;
        }
	}
	
	public void Restart()
	{
		GameMasterClass.Reset_PlayerPref_Values();
        if (hiddenBanner == false)
        {
            GameMasterClass.HideBanner();
            hiddenBanner = true;
        }
		// Reset_PlayerPref_Values runs before the currently loaded scene is reloaded.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void MainMenu()
	{
        GameMasterClass.HideBanner();
		GameMasterClass.Reset_PlayerPref_Values();
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}

	public void Quit()
	{
		// Only shows the confirmation box; Quit_Yes or Quit_No decides.
		Quit_MessageBox.SetActive(true);
	}
    public void Quit_Yes()
    {
        GameMasterClass.Reset_PlayerPref_Values();
        GameMasterClass.DestroyBanner();
        Application.Quit();
    }
    public void Quit_No()
    {
        Quit_MessageBox.SetActive(false);
    }
	
	public void Help()
	{
		// Update shows help only while paused and clears this flag whenever unpaused.
		if (HelpCheck == true)
		{
			HelpCheck = false;
		}
		else if (HelpCheck == false)
		{
			HelpCheck = true;
		}
	}
	
	public void Pause_Clicked()
	{
		paused = !paused;       
	}
	
    void InGameAdControl()
    {
		// Open LevelTime windows, only while unpaused: shows in (540,550), (440,450), (340,350),
		// (240,250), (140,150), (40,50), hides in the few units just below each, and also hides in
		// (490,500), (390,400), (290,300). Calls repeat every frame inside a window; 545 shows,
		// 537 hides, exactly 539 or 540 does neither. hiddenBanner is not updated here.
		if (GameMasterClass.LevelTime < 500 && GameMasterClass.LevelTime > 490 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 400 && GameMasterClass.LevelTime > 390 && paused == false)
		{
			GameMasterClass.HideBanner(); 
		}
		if (GameMasterClass.LevelTime < 300 && GameMasterClass.LevelTime > 290 && paused == false)
        {
            GameMasterClass.HideBanner();
        }
		if (GameMasterClass.LevelTime < 550 && GameMasterClass.LevelTime > 540 && paused == false)
		{
			GameMasterClass.ShowBanner();
		}
		if (GameMasterClass.LevelTime < 539 && GameMasterClass.LevelTime > 535 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 450 && GameMasterClass.LevelTime > 440 && paused == false)
		{
			GameMasterClass.ShowBanner();
		}
		if (GameMasterClass.LevelTime < 439 && GameMasterClass.LevelTime > 435 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 350 && GameMasterClass.LevelTime > 340 && paused == false)
		{
			GameMasterClass.ShowBanner();
		}
		if (GameMasterClass.LevelTime < 339 && GameMasterClass.LevelTime > 335 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 250 && GameMasterClass.LevelTime > 240 && paused == false)
        {
            GameMasterClass.ShowBanner();
        }
		if (GameMasterClass.LevelTime < 239 && GameMasterClass.LevelTime > 235 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 150 && GameMasterClass.LevelTime > 140 && paused == false)
		{
			GameMasterClass.ShowBanner();
		}
		if (GameMasterClass.LevelTime < 139 && GameMasterClass.LevelTime > 125 && paused == false)
		{
			GameMasterClass.HideBanner();
		}
		if (GameMasterClass.LevelTime < 50 && GameMasterClass.LevelTime > 40 && paused == false)
		{
			GameMasterClass.ShowBanner();
		}
		if (GameMasterClass.LevelTime < 39 && GameMasterClass.LevelTime > 35 && paused == false)
        {
            GameMasterClass.HideBanner();
        }
    }
}
