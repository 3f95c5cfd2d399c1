/*
 * Places the camera each frame, in the editor as well as in play, on an orbit around target. It
 * uses x as yaw and y as pitch, with the pitch clamped to yMinLimit..yMaxLimit. Instance is looked
 * up from whichever object ran Awake last.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CamControllerForArt : MonoBehaviour
{
    public float distance = 14.0f;
    public float y = 40f;
    public int yMaxLimit = 50;
    public int yMinLimit = 16;

	public Transform target;
	public float x;
	
	private static GameObject thisCamera;
	private static CamControllerForArt instance;

	public static CamControllerForArt Instance
	{
	      get
		  {
			  if (instance == null)
			  {
			  	instance = thisCamera.GetComponent<CamControllerForArt>();
			  }
			  return instance;	
		  }
	}
	
	private void Awake()
	{
		thisCamera = this.gameObject;
	}

    /// <summary>
    /// Shifts the angle by a single 360° step when it lies outside ±360, then clamps it; e.g. 400
    /// becomes 40, which stays 40 within 16..50.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360)
        {
            angle += 360;   
        }
        if (angle > 360)
        {
            angle -= 360;   
        }

        return Mathf.Clamp(angle,min,max);
    }

    public void Update()
    {
        if (target != null)
        {
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y,x,0);
            // The offset (0, 1, -distance) is rotated and then added to the target; with x = y = 0
            // and distance 14, the camera sits at target + (0, 1, -14).
            Vector3 position = rotation * new Vector3(0.0f, 1f, -distance) + target.position;
            transform.rotation = rotation;
            transform.position = position;

        }
    }
}
