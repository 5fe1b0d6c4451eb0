using UnityEngine;

public class PlayerCamera : MonoBehaviour {
    public GameObject player;       //Public variable to store a reference to the player game object
    private Vector3 offset;         //Private variable to store the offset distance between the player and camera

    void Start ()
    {
        offset = transform.position - player.transform.position;
        // The measured offset is replaced by a fixed one. A z of -10 keeps the camera in front of
        // the 2D scene.
        offset = new Vector3 (1.8f, 1.2f, -10);
    }

    void LateUpdate ()
    {
        transform.position = player.transform.position + offset;
    }
}
