using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour {
	
	//public variables:
	public Sprite[] HeartsSprites;
	public Image HeartsUI;
	
	Player_script player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
	}
	
	// Update is called once per frame
	void Update () {
		// CurrentHealth is used as an index, so HeartsSprites needs one entry for each value from
		// 0 up to max health.
		HeartsUI.sprite = HeartsSprites[player.CurrentHealth];
	}
}
