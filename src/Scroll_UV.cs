using UnityEngine;

/// <summary>
/// Scrolls the main texture offset of this renderer at a fixed rate per second on each axis.
/// </summary>
public class Scroll_UV : MonoBehaviour {

    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The offset comes from Time.time and is not accumulated, so frame rate does not change
        // it. At speed 0.5 and 3 seconds the offset is 1.5.
        float off_Set_X = Time.time * scrollSpeed_X;
        float off_Set_Y = Time.time * scrollSpeed_Y;
        // Renderer.material gives this renderer its own copy, so only this object scrolls.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(off_Set_X, off_Set_Y);
	}
}
