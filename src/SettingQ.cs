/*
 * Draws a runtime IMGUI panel that shows the current screen size and offers buttons. Three buttons
 * switch to full-screen resolutions: the size captured at Start, 1280x720 or 1136x640. The other
 * three set a rendering quality level through GameCenter.systemSettingMng.
 */
using UnityEngine;

public class SettingQ : MonoBehaviour {
    /// <summary>
    /// Overwritten in Start with the screen size at that moment, so the first button restores the
    /// starting resolution rather than 1136x640.
    /// </summary>
    int ScreenWidth = 1136;
    int ScreenHeight = 640;

	// Use this for initialization
	void Start () {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
        GUILayout.Label("dangqianfenbianlv:"+Screen.width+" "+ Screen.height);
        GUILayout.Space(100);
        if (GUILayout.Button("yuanshi"))
        {
            // The third argument requests full-screen mode for every resolution change in this
            // panel.
            Screen.SetResolution(ScreenWidth, ScreenHeight, true);
        }

        GUILayout.Space(50);
        if (GUILayout.Button("1280x720"))
        {
            Screen.SetResolution(1280, 720, true);
        }

        GUILayout.Space(50);
        if (GUILayout.Button("1136x640"))
        {
            Screen.SetResolution(1136, 640, true);
        }

        GUILayout.Space(50);
        if (GUILayout.Button("RendererQuality.HIGHT"))
        {
            // GUILayout.Button returns true only for the click event, so each quality level is
            // applied once per click even though OnGUI runs several times per frame.
            GameCenter.systemSettingMng.SetQualitySettings(SystemSettingMng.RendererQuality.HIGHT);
        }

        GUILayout.Space(50);
        if (GUILayout.Button("RendererQuality.MID"))
        {
            GameCenter.systemSettingMng.SetQualitySettings(SystemSettingMng.RendererQuality.MID);
        }

        GUILayout.Space(50);
        if (GUILayout.Button("RendererQuality.LOW"))
        {
            GameCenter.systemSettingMng.SetQualitySettings(SystemSettingMng.RendererQuality.LOW);
        }
    }
}
