/*
 * Runs the mall window's tab bar and passes the chosen mall type to a shared NomalMallWnd
 * sub-page. When bound, every toggle's change event runs OpenWndByType, which tells the sub-page
 * the type and switches to it. Opening the window also shows or hides a VIP cover. A click on that
 * cover reports the VIP level needed, read from the mall data that SetCover loads.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainMallWnd : GUIBase
{
    public NomalMallWnd normalWnd;
    public UnityEngine.GameObject vipCover;
    public UIToggle[] toggles = new UIToggle[7];
    private StoreRef storeRef;
    private void Awake()
    {
        // Flag passed on to GUIBase, with toggle listeners bound in HandEvent.
        this.mutualExclusion = true;
        if (vipCover != null)
        {
            // ClickTip reads storeRef, which SetCover fills during OnOpen, so the cover's tip
            // depends on the window having been opened.
            UIEventListener.Get(vipCover).onClick = ClickTip;
        }
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        SetCover();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Each toggle fires OnRefreshMallEvent-free OpenWndByType on change. Unbinding removes
            // the same delegates, and closing the sub-page keeps it from outliving this window.
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Add(toggles[i].onChange, OpenWndByType);
            }
        }
        else
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Remove(toggles[i].onChange, OpenWndByType);
            }
            normalWnd.CloseUI();
        }
    }

    private void OpenWndByType()
    {
        MallType mallType = MallType.NONE;
        // Only the first toggle that is on counts. The toggle at index 0 gives MallType value 1,
        // index 1 gives value 2, and so on. If no toggle is on, the type stays NONE and the
        // default case does nothing.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value == true)
            {
                mallType = (MallType)(i + 1);
                break;
            }
        }

        switch (mallType)
        {
            case MallType.RECOMMEND:
                this.normalWnd.UpdataMallType(MallType.RECOMMEND);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.STRENG:
                this.normalWnd.UpdataMallType(MallType.STRENG);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.GEMS:
                this.normalWnd.UpdataMallType(MallType.GEMS);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.SURFACE:
                this.normalWnd.UpdataMallType(MallType.SURFACE);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.COMMON:
                this.normalWnd.UpdataMallType(MallType.COMMON);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.EVERYDAYLIMIT:
                this.normalWnd.UpdataMallType(MallType.EVERYDAYLIMIT);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            case MallType.VIP:
                this.normalWnd.UpdataMallType(MallType.VIP);
                this.SwitchToSubWnd(SubGUIType.NORMALMALL);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The cover shows while the VIP mall's authorityLevel is above the player's VIP level. For
    /// example, with level 3 required and a player at 2, the cover shows.
    /// </summary>
    private void SetCover()
    {
        storeRef = ConfigMng.Instance.GetMallRef((int)MallType.VIP);
        vipCover.SetActive((storeRef.authorityLevel > GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel));
    }
    void ClickTip(GameObject go)
    {
        GameCenter.messageMng.AddClientMsg(205, new string[] { storeRef.authorityLevel.ToString() });
    }
    public void Recharge()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
    }

}
