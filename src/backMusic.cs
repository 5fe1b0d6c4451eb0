/*
 * Adds an AudioSource at start and plays BackgroundMusic on it in an endless loop.
 */
using UnityEngine;

public class backMusic : MonoBehaviour {

	public AudioClip BackgroundMusic;

	AudioSource source{
		
		get {
			return GetComponent<AudioSource>();
		}
		
	}

	void Start () {

		gameObject.AddComponent<AudioSource> ();

		source.clip = BackgroundMusic;

		source.loop = true;

		source.Play ();

	}
	
	void Update () {

	}
}
