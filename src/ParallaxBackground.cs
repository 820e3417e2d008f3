using UnityEngine;

public class ParallaxBackground : MonoBehaviour
{
    public Transform[] backgrounds; //array of all the back and foregrounds to be parallaxed
    public float[] parallaxScales; // the proportion of the camera's movement to move the backgrounds by
    public float smoothing;   //How smooth the parallax is going to be. Make sure to set them above 0

    private Transform cam; //reference to the main camera transform
	private Vector3 previousCamPos; // the position of the camera in the previous frame

    // Start is called before the first frame update
    private void Start()
    {
        //the parallax scale for each background, based on its position on the z axis
        cam = Camera.main.transform;
        previousCamPos = cam.position;

        parallaxScales = new float[backgrounds.Length];
        for (int i = 0; i < backgrounds.Length; i++)
        {
            parallaxScales[i] = backgrounds[i].position.z * -1f;
        }
    }

    private void FixedUpdate()
    {
        // for every background
        for (int i = 0; i < backgrounds.Length; i++)
		{
			//The parallax is in inverse proportion with the background's z position
			float parallax = (previousCamPos.x - cam.position.x) * parallaxScales[i];

            //Set a new target x position for the background
			float backgroundTargetPosX = backgrounds[i].position.x + parallax;

            // create a target position which is the background's current position with it's target x position
            Vector3 backgroundTargetPos = new Vector3(backgroundTargetPosX, backgrounds[i].position.y, backgrounds[i].position.z);

            // fade between current position and the target position using lerp
            backgrounds[i].position = Vector3.Lerp(backgrounds[i].position, backgroundTargetPos, smoothing * Time.deltaTime);
        }
        // set the previousCamPos to the camera's position at the end of the farme

        previousCamPos = cam.position;
    }
}
