using UnityEngine;

/// <summary>
/// This class has no behaviour of its own; both Unity messages are empty.
/// </summary>
public class Enemy4_Sprite : MonoBehaviour {

	void Start () 
	{

	}
		
	void Update () 
	{

	}
}
