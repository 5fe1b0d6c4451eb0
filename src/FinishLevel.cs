/*
 * Runs the end-of-level screen: Start caches the player, the GameMaster, the scene's build index
 * and saved values, and hides the panel. ShowHighScore scores the run through CheckLevelHighScore
 * and CalculateHighScore, saves a new best to PlayerPrefs, fills the texts and shows trophies for
 * the run and the best. CheckLatestLevel stores the next level as unlocked and NextLevel loads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinishLevel : MonoBehaviour {

	int CurrentSceneIndex;
	int LatestLevel ; 
	int LevelHighestScore;
	int CurrentGameOverallScore;

	public GameObject FinishLevelUI;

	GameMaster GameMasterClass;

	Player_script player;
	public Text HighScoreText;
	public Text CurrentScoreText;
	public Text RemaningTimeText;
	public Text RemaningHartsText;
	public Text RemaningSkullsText;
	public Text CollectedCoinsText;

	public GameObject GoldTrophyImage;
	public GameObject SilverTrophyImage;
	public GameObject BronzeTrophyImage;
	public GameObject HighScore_GoldTrophyImage;
	public GameObject HighScore_SilverTrophyImage;
	public GameObject HighScore_BronzeTrophyImage;
	
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
		 
		CurrentSceneIndex = SceneManager.GetActiveScene().buildIndex;
		// PlayerPrefs.GetInt returns 0 when a key is absent, so a fresh save has LatestLevel 0.
		LatestLevel = PlayerPrefs.GetInt("LatestLevel");
		GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
		// Read once here; CheckLevelHighScore compares against this cached value, not one saved
		// later in the scene.
		LevelHighestScore = PlayerPrefs.GetInt("LevelHighestScore" + CurrentSceneIndex);
		FinishLevelUI.SetActive(false);
	}


	public void CheckLatestLevel()
	{

		// Only writes when the stored level is not beyond this one; for scene 3 and LatestLevel 2,
		// it stores 4.
		if( LatestLevel > CurrentSceneIndex)
		{

		}

		else if( LatestLevel <= CurrentSceneIndex)
		{
		PlayerPrefs.SetInt("LatestLevel" , (CurrentSceneIndex + 1));
		}

	}



	public void CalculateHighScore()
	{

		int SkullScore =  PlayerPrefs.GetInt("SkullNumber")  * 10;
		int TimeScore =  GameMasterClass.RoundedLevelTime;
		int HealthScore =  player.CurrentHealth * 5;
		int CoinScore =  GameMasterClass.Score;
		// Skulls count 10 and hearts 5 each; for 3 skulls, 40 seconds, 2 hearts and 50 coins the
		// total is 30+40+10+50 = 130.
		CurrentGameOverallScore = CoinScore + SkullScore + HealthScore + TimeScore;


	}

	public void CheckLevelHighScore()
	{
		
		CalculateHighScore();
		// Without a saved key the first score is stored outright; otherwise ties and better scores
		// overwrite it.
		if( PlayerPrefs.HasKey( "LevelHighestScore" + CurrentSceneIndex ))
		{
		 if( LevelHighestScore > CurrentGameOverallScore)
		{

		}

		 else if( LevelHighestScore <= CurrentGameOverallScore)
		{
		 PlayerPrefs.SetInt("LevelHighestScore" + CurrentSceneIndex , CurrentGameOverallScore );
		}
		}
		else{
			PlayerPrefs.SetInt("LevelHighestScore" + CurrentSceneIndex , CurrentGameOverallScore );
		}

		
	} 


	public void ShowHighScore()
	{

		CheckLevelHighScore();
		HighScoreText.text = "" + PlayerPrefs.GetInt("LevelHighestScore" + CurrentSceneIndex); 
		CurrentScoreText.text = "" + CurrentGameOverallScore;
		RemaningSkullsText.text = "" + PlayerPrefs.GetInt("SkullNumber") + "  x10"; 
		RemaningTimeText.text = "" + GameMasterClass.RoundedLevelTime; 
		RemaningHartsText.text = "" + player.CurrentHealth + "  x5";
		CollectedCoinsText.text = "" + GameMasterClass.Score;

		// Tiers are checked from gold down; a score below BronzeValue changes no image, leaving
		// them as they were.
		if( CurrentGameOverallScore >=  GameMasterClass.GoldValue)
		{
		GoldTrophyImage.SetActive(true);
		SilverTrophyImage.SetActive(false);
		BronzeTrophyImage.SetActive(false);
		}

		else if( CurrentGameOverallScore >=  GameMasterClass.SilverValue)
		{
		GoldTrophyImage.SetActive(false);
		SilverTrophyImage.SetActive(true);
		BronzeTrophyImage.SetActive(false);
		}

		else if( CurrentGameOverallScore >=  GameMasterClass.BronzeValue)
		{
		GoldTrophyImage.SetActive(false);
		SilverTrophyImage.SetActive(false);
		BronzeTrophyImage.SetActive(true);
		}

		if( PlayerPrefs.GetInt("LevelHighestScore" + CurrentSceneIndex) >=  GameMasterClass.GoldValue)
		{
		HighScore_GoldTrophyImage.SetActive(true);
		HighScore_SilverTrophyImage.SetActive(false);
		HighScore_BronzeTrophyImage.SetActive(false);
		// Saved tier codes are 1 for gold, 2 for silver and 3 for bronze; nothing is written below
		// BronzeValue.
		PlayerPrefs.SetInt("AttchivedTropy"+ CurrentSceneIndex , 1);
		}

		else if( PlayerPrefs.GetInt("LevelHighestScore" + CurrentSceneIndex) >=  GameMasterClass.SilverValue)
		{
		HighScore_GoldTrophyImage.SetActive(false);
		HighScore_SilverTrophyImage.SetActive(true);
		HighScore_BronzeTrophyImage.SetActive(false);
		PlayerPrefs.SetInt("AttchivedTropy"+ CurrentSceneIndex , 2);
		}

		else if( PlayerPrefs.GetInt("LevelHighestScore" + CurrentSceneIndex) >=  GameMasterClass.BronzeValue)
		{
		HighScore_GoldTrophyImage.SetActive(false);
		HighScore_SilverTrophyImage.SetActive(false);
		HighScore_BronzeTrophyImage.SetActive(true);
		PlayerPrefs.SetInt("AttchivedTropy"+ CurrentSceneIndex , 3);
		}

	}

	public void NextLevel()
	{
		GameMasterClass.HideBanner(); 
		GameMasterClass.Reset_PlayerPref_Values();	
		// Loads the build index after this scene, so levels must sit in build order.
		Application.LoadLevel(CurrentSceneIndex + 1);
	}


}
