/*
 * Shows one monster slot of the hero-killer challenge and forwards clicks on the slot to the
 * manager's GoToKillMonster. The slot's data is the manager's infoDic entry for id. While enabled,
 * it redraws itself on the manager's server-data and monster-init events. The icon is gray unless
 * its LocalID is the current process, and dead monsters show the finish marker and the finished
 * path. The NoOneKillMe state shows the lock marker. Handlers are added in OnEnable and removed in
 * OnDisable, so a disabled slot takes no updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroKillerMonsterUI : MonoBehaviour
{
    #region UI组件
    /// <summary>
    /// Key into GameCenter.heroKillerMng.infoDic; it must be set before the slot is enabled,
    /// because OnEnable refreshes at once.
    /// </summary>
    public int id;
    public UISpriteEx monsterIcon;
    public UISprite finistIcon;
    public UISprite lockIcon;
    public GameObject processPath;
    public GameObject finishPath;
    #endregion

    #region 当前信息
    /// <summary>
    /// Reads the dictionary on every access, so it reflects the manager's latest data; returns null
    /// when id has no entry.
    /// </summary>
    protected HeroKillerInfo CurInfo
    {
        get
        {
            Dictionary<int, HeroKillerInfo> infoDic = GameCenter.heroKillerMng.infoDic;
            if (infoDic.ContainsKey(id))
                return infoDic[id];
            return null;
        }
    }
    #endregion
    void Awake()
    {
        // Assigning onClick replaces any earlier click handler on this object rather than adding
        // to it.
        UIEventListener.Get(this.gameObject).onClick = Access;
    }

    void Access(GameObject _obj)
    {
        GoToKillMonster();
    }

    void OnEnable()
    {
        // Draws once now, because events raised while the slot was disabled were not received.
        Refresh();
        GameCenter.heroKillerMng.GetServerDataEvent += RefreshMonsterIcon;
        GameCenter.heroKillerMng.InitMonsterSuccessEvent += Refresh;
    }

    void OnDisable()
    {
        GameCenter.heroKillerMng.GetServerDataEvent -= RefreshMonsterIcon;
        GameCenter.heroKillerMng.InitMonsterSuccessEvent -= Refresh;
    }

    #region Refresh
    /// <summary>
    /// InitMonsterSuccessEvent handler that ignores other ids, so every slot can listen to the same
    /// event.
    /// </summary>
    void Refresh(int _id)
    {
        if (_id == id)
        {
            Refresh();
        }
    }

    void Refresh()
    {
        // Logs and stops when the id has no info, leaving the widgets as they were.
        if (CurInfo == null)
        {
            Debug.LogError("curinfo=null");
            return;
        }
        if (monsterIcon != null)
        {
            // Only the monster matching CurProcess is shown in color; e.g. with CurProcess 3 every
            // slot whose LocalID is not 3 is grayed.
            monsterIcon.IsGray = CurInfo.LocalID != GameCenter.heroKillerMng.CurProcess ? 
                UISpriteEx.ColorGray.Gray : UISpriteEx.ColorGray.No;
            monsterIcon.gameObject.SetActive(true);
        }
        if (finistIcon != null)
        {
            finistIcon.gameObject.SetActive(CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead);
        }
        if (lockIcon != null)
        {
            lockIcon.gameObject.SetActive(CurInfo.monsterState == HeroKillerInfo.MonsterState.NoOneKillMe);
        }
        if (processPath != null)
        {
            // processPath and finishPath are opposites: a dead monster shows only finishPath, and
            // any other state shows only processPath.
            if (CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead)
            {
                processPath.SetActive(false);
            }
            else
            {
                processPath.SetActive(true);
            }
        }
        if (finishPath != null)
        {
            if (CurInfo.monsterState == HeroKillerInfo.MonsterState.Dead)
            {
                finishPath.SetActive(true);
            }
            else
            {
                finishPath.SetActive(false);
            }
        }
        if (monsterIcon != null)
        {
            monsterIcon.spriteName = CurInfo.MonsterHeadIcon;
        }
    }
    #endregion

    #region 点击头像，打开挑战界面
    protected void GoToKillMonster()
    {
        // Passes CurInfo as read now, which is null if the id has no entry; what the click opens
        // is decided by the manager.
        GameCenter.heroKillerMng.GoToKillMonster(CurInfo);
    }
    #endregion

    /// <summary>
    /// Parameterless adapter so a full redraw can be attached to GetServerDataEvent.
    /// </summary>
    protected void RefreshMonsterIcon()
    {
        Refresh();
    }
}
