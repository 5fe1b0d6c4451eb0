/*
 * Shows a board with this sign's message while the player stays in its trigger, and hides it when
 * the player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sign_Script : MonoBehaviour {

	public GameObject Bord;

	public Text Message_text;

	[TextArea(7, 10)]
	public string Message;

	void OnTriggerStay2D(Collider2D col){

		if (col.CompareTag ("Player")) {

			Message_text.text = string.Empty + Message;

			Bord.SetActive(true);
			
		}

	}

	void OnTriggerExit2D(Collider2D col){

		if (col.CompareTag ("Player")) {

			Bord.SetActive(false);

		}

	}

}
