using UnityEngine;

public class Enemy7_Attack_Range : MonoBehaviour 
{
	public Enemy_7_AI Enemy_7;
	public bool isRight;

	void Awake()
	{
		// Runs in Awake, so the reference is set before any trigger callback.
		Enemy_7 = gameObject.GetComponentInParent <Enemy_7_AI>();
	}

	void OnTriggerStay2D(Collider2D col) 
	{
		if (col.CompareTag ("Player")) 
		{
			if (isRight == true) 
			{
				Enemy_7.Attack (true, true);
			} 

			else 
			{
				Enemy_7.Attack (false, true);
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D col) 
	{
		if(col.CompareTag("Player"))
		{
			if (isRight == true) 
			{
				Enemy_7.Attack (true, false);
			} 

			else 
			{
				Enemy_7.Attack (false, false);
			}
		}
	}
}
