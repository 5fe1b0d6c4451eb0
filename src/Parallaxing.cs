using UnityEngine;

public class Parallaxing : MonoBehaviour {
    public Transform[] backgrounds;//Array (list) of all the back- and foregrounds to be parallaxed.
	private float[] parallaxScales;//The proportion of camera's movement to move the backgrounds.
	public float smoothing = 1f;//How smooth the parallax is going to be. Set this above 0.
	private Transform cam;//Reference to the main cameras transform.
	private Vector3 previousCamPos;//Store the position of the camera in the previous frame.

	void Awake () //Is called when the script instance is being loaded.
	{
        cam = Camera.main.transform; //Set up the reference.
	}

	
	void Start () 
	{
		previousCamPos = cam.position;//The previous frame had the current frame's camera position.
		parallaxScales = new float[backgrounds.Length];//Assigning coresponding parallaxScales.
		for (int i = 0; i < backgrounds.Length; i++) //For each background.
		{
			// The scale is minus the depth. With z = 5 the scale is -5, with z = -2 it is 2, and z
			// = 0 never moves.
			parallaxScales[i] = backgrounds[i].position.z * -1;
		}
	}
	
	void Update () 
	{
		for (int i = 0; i < backgrounds.Length; i++)//For each background.
		{
			// If the camera moves right by 1 and z = 5, this is (-1) * (-5) = 5, so the target
			// lies 5 units further right.
			float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];//The parallax is the opposite of the camera movement because the previous frame multiplied by the scale.
			float targetPosX = backgrounds[i].position.x + parallax;//Set a target x position which is the current position + the paralax.
			Vector3 targetPos = new Vector3(targetPosX, backgrounds[i].position.y, backgrounds[i].position.z);
			// Only smoothing * deltaTime of the shift is applied. At smoothing 1 and 60 fps that
			// is about 1/60, and the target is rebuilt from the new position next frame.
			backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, targetPos, smoothing * Time.deltaTime);//Smooting.
		}
		// Stored after the loop so that every background uses the same camera delta this frame.
		previousCamPos = cam.position;//Set the previous frame to the forame of the camera position.
	}
}
