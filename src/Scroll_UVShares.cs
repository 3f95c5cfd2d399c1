using UnityEngine;

public class Scroll_UVShares : MonoBehaviour {

    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        float off_Set_X = Time.time * scrollSpeed_X;
        float off_Set_Y = Time.time * scrollSpeed_Y;
        // sharedMaterial is the material every renderer using it shares, so all of them scroll
        // together.
        GetComponent<Renderer>().sharedMaterial.mainTextureOffset = new Vector2(off_Set_X, off_Set_Y);
	}
}
