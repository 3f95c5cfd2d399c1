/*
 * Window for the hero-killer challenge that shows remaining reload times and challenge progress.
 * The challenge button and label appear only when the manager reports enough remaining times.
 * Binding in HandEvent subscribes to the manager's events and requests entourage details and
 * monster data, and GetServerDataEvent later redraws the labels. A GoToKillMonsterEvent opens the
 * embedded access panel with that monster's info.
 */
using UnityEngine;

public class HeroKillerWnd : GUIBase 
{
    #region UI组件
    public UILabel process;
    public UILabel killCount;
    public HeroKillerAccessUI accessUI;
    public UIButton heroChallengeBtn;
    public UILabel heroChallengeLabel;
    #endregion

    #region Unity事件
    void Awake()
    {
        // Mutually exclusive top-layer window; these GUIBase flags are set in Awake, before the
        // window first opens.
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
        // Removes the access handler again in case the window is disabled without HandEvent(false)
        // running; removing a handler that is not attached has no effect.
        GameCenter.heroKillerMng.GoToKillMonsterEvent -= OpenAccessUI;
    }
    #endregion

    #region 窗口事件
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    void Refresh()
    {
        if (heroChallengeBtn != null)
        {
            // Button and label read the same flag, so they always appear or hide together.
            heroChallengeBtn.gameObject.SetActive(GameCenter.heroKillerMng.RemainTimesIsEnough);
        }
        if (heroChallengeLabel != null)
        {
            heroChallengeLabel.gameObject.SetActive(GameCenter.heroKillerMng.RemainTimesIsEnough);
        }
        if (process != null)
        {
            process.text = GameCenter.heroKillerMng.RemainReloadTimes;
        }
        if(killCount != null)
        {
            killCount.text = GameCenter.heroKillerMng.ChallengeProcess;
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears the queued next window, so closing this one opens nothing after it.
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.heroKillerMng.GoToKillMonsterEvent += OpenAccessUI;
            GameCenter.heroKillerMng.GetServerDataEvent += Refresh;
            // The requests go out after the handlers are attached, so data that arrives right away
            // still reaches Refresh.
            GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.ASKALLDETEILS);
            GameCenter.heroKillerMng.C2S_AskMonsterData();
        }
        else
        {
            GameCenter.heroKillerMng.GoToKillMonsterEvent -= OpenAccessUI;
            GameCenter.heroKillerMng.GetServerDataEvent -= Refresh;
        }
    }
    #endregion

    #region 刷新当前挑战数
    public void Reload()
    {
        // Only sends the reload request; this method updates no label itself.
        GameCenter.heroKillerMng.C2S_Reload();
    }
    #endregion

    #region 打开商店
    public void OpenShop()
    {
        GameCenter.heroKillerMng.OpenShop();
    }
    #endregion

    #region 打开挑战手界面
    protected void OpenAccessUI(HeroKillerInfo _info)
    {
        if (accessUI != null && _info != null)
        {
            accessUI.gameObject.SetActive(true);
            // The panel is activated before Refresh fills it with the clicked monster's info.
            accessUI.Refresh(_info);
        }
        else
        {
            Debug.LogError("accessUI=null,或者_info=null");
        }
    }
    #endregion
}
