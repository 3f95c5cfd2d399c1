/*
 * Tip box with two buttons: close hides it, and the other hides it and opens the RECHARGE
 * sub-screen of CHARGEVIP.
 */
using UnityEngine;

/// <summary>
/// 充值提示
/// </summary>
public class RechangeTipBox : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject rechangeBtn;

    void Awake()
    {
        // Handlers are added with +=, so they are appended rather than replacing existing ones.
        UIEventListener.Get(closeBtn).onClick += CloseThis;
        UIEventListener.Get(rechangeBtn).onClick += TrunToRechange;
    }

    protected void TrunToRechange(GameObject obj)
    {
        gameObject.SetActive(false);
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }

    protected void CloseThis(GameObject obj)
    {
        gameObject.SetActive(false);
    }
}
