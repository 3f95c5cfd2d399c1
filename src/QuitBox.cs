/*
 * Quit window that exits the game or releases itself, with mutualExclusion cleared.
 */
using UnityEngine;

public class QuitBox : GUIBase
{

    void Awake()
    {
        mutualExclusion = false;
    }

    public void ClickQuit()
    {
        GameCenter.instance.GameExit();
        ClickCancel();
    }

    public void ClickCancel()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.QUITWND);
    }
}
