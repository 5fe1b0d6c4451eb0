using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script has no movement code. A player entering its trigger takes damage and knockback.
/// </summary>
public class Enemy2_Script : MonoBehaviour 
{
	private Player_script player;
	private GameMaster GameMasterClass;

	void Start () 
	{
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<Player_script>();
		GameMasterClass = GameObject.FindGameObjectWithTag ("GameMaster").GetComponent<GameMaster>();
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.CompareTag("Player"))
		{
			player.Damage(GameMasterClass.Enemy_2_Damage_Amount);
			StartCoroutine (player.Knockback (0.02f, 300, player.transform.position));
		}
	}
}
