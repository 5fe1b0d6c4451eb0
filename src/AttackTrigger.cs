/*
 * Deals damage to enemies that touch this object's 2D trigger, with the amount depending on the
 * enemy's tag. Unity calls OnTriggerEnter2D on contact. The method matches the other collider's
 * tag against Enemy_N and sends a "Damage" message carrying the int set for that tag.
 */
using UnityEngine;

public class AttackTrigger : MonoBehaviour 
{
	/// <summary>
	/// Each field holds the damage for the tag with the same number. Being public, the values are
	/// set per instance in the Inspector, and a value left unset sends 0.
	/// </summary>
	public int Damage_To_Enemy1_Value;
	public int Damage_To_Enemy2_Value;
	public int Damage_To_Enemy3_Value;
	public int Damage_To_Enemy4_Value;
	public int Damage_To_Enemy5_Value;
	public int Damage_To_Enemy6_Value;
	public int Damage_To_Enemy7_Value;
	public int Damage_To_Enemy8_Value;
	public int Damage_To_Enemy9_Value;
	public int Damage_To_Enemy10_Value;
	public int Damage_To_Enemy12_Value;
	public int Damage_To_Enemy13_Value;
	public int Damage_To_Enemy14_Value;
	public int Damage_To_Enemy15_Value;
	public int Damage_To_Enemy16_Value;
	public int Damage_To_Enemy17_Value;
	public int Damage_To_Enemy18_Value;
	public int Damage_To_Enemy19_Value;
	public int Damage_To_Enemy20_Value;
	public int Damage_To_Enemy21_Value;
	public int Damage_To_Enemy22_Value;
	public int Damage_To_Enemy23_Value;
	public int Damage_To_Enemy24_Value;
	public int Damage_To_Enemy25_Value;
	public int Damage_To_Enemy26_Value;
	public int Damage_To_Enemy27_Value;

	/// <summary>
	/// Unity calls this once when another 2D collider starts overlapping this object's trigger.
	/// Staying inside the trigger does not call it again.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col)
	{
		// Requiring !col.isTrigger means a trigger collider on the enemy, such as a detection
		// area, deals no damage; only its solid collider does. A GameObject has a single tag, so
		// at most one of these independent checks matches for a given col.
		if(!col.isTrigger && col.CompareTag("Enemy_1")) 
		{
			// SendMessageUpwards calls a method named "Damage" on the collider's GameObject and
			// each of its parents. A script on the enemy's root therefore receives the hit even
			// when the collider sits on a child. For example, with Damage_To_Enemy1_Value set to
			// 5, a solid collider tagged "Enemy_1" makes those scripts run Damage(5).
			col.SendMessageUpwards("Damage", Damage_To_Enemy1_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_2")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy2_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_3")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy3_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_4")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy4_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_5")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy5_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_6")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy6_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_7")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy7_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_8")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy8_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_9")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy9_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_10")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy10_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_12")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy12_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_13")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy13_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_14")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy14_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_15")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy15_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_16")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy16_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_17")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy17_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_18")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy18_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_19")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy19_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_20")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy20_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_21")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy21_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_22")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy22_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_23")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy23_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_24")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy24_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_25")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy25_Value);
		}
		if(!col.isTrigger && col.CompareTag("Enemy_26")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy26_Value);
		}
		// A tag not listed in these checks, including one with a different spelling, gets no
		// damage message at all.
		if(!col.isTrigger && col.CompareTag("Enemy_27")) 
		{
			col.SendMessageUpwards("Damage", Damage_To_Enemy27_Value);
		}
	}
}
