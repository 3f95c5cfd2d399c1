/*
 * Lists every wild boss from the config table and shows the selected one's model, name, scene,
 * refresh times, screen state and the drops that fit the player's profession. Opening the window
 * asks the wild boss manager for refresh data. The manager's info-update and blacklist events then
 * call Refresh, which builds or reuses one list item per config row and selects a boss through
 * that item's click. The selection callback stores the boss row in curDate, which Update's model
 * preview and the go, transfer, screen and cancel handlers all read.
 */
using UnityEngine;
using System.Collections.Generic;

public class WildBossWnd : GUIBase
{
    public UITexture modelTexture;              //野外BOSS动态模型展示。
    public UILabel bossName;                    //BOSS名称。
    public UILabel time;                        //刷新时间。
    public UILabel place;                       //场景展示。
    public UIGrid grid;                         //BOSS GRID，控制各自的刷新。
    public UIScrollView view;                   //装备显示view。
    public UIGrid itemGrid;                     //装备显示 grid .
    public UIButton goBtn;                      //杀BOSS按钮。
    public UIButton transBtn;                   //传送按钮。
    public GameObject screenObj;                //屏蔽BOSS的对象。
    public GameObject cancelObj;                //取消屏蔽BOSS的对象。
    public GameObject together;                 //TOGETHER类型BOSS标识。
    public GameObject fight;                    //FIGHT类型BOSS标识。

    protected WildBossInfo curInfo;             //当前打开的信息。    
    protected BossWildRef curDate;              //当前BOSS所选择参考的数据。

    /// <summary>
    /// These two fields throttle model loading: a preview is tried at most once per second until
    /// the shown boss id matches curDate. OnOpen resets them so the model is loaded again on each
    /// opening.
    /// </summary>
    protected int lastTryPreviewID = 0;
    protected float lastTryPreviewTime = 0;

    /// <summary>
    /// Keyed by config row id. Items are reused on later refreshes and are never removed.
    /// </summary>
    Dictionary<int, WildBossUI> allItems = new Dictionary<int, WildBossUI>();       //不同的BOSS，控制子项。
    /// <summary>
    /// Keyed by slot index in the drop grid, not by item id, so slots are refilled or hidden rather
    /// than destroyed.
    /// </summary>
    Dictionary<int, ItemUI> bossDropItems = new Dictionary<int, ItemUI>();    //当前BOSS的掉落列表显示。
    List<int> equipmentList = new List<int>();                                      //当前BOSS所能掉落列表物品ID。

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (goBtn != null)
        {
            UIEventListener.Get(goBtn.gameObject).onClick = OnClickGoTo;
        }
        if (transBtn != null)
        {
            UIEventListener.Get(transBtn.gameObject).onClick = OnClickTrans;
        }
        if (screenObj != null)
        {
            UIEventListener.Get(screenObj.gameObject).onClick = OnClickScreen;
        }
        if (cancelObj != null)
        {
            UIEventListener.Get(cancelObj.gameObject).onClick = OnClickCancel;
        }
    }

    /// <summary>
    /// Only the first Refresh of this window object picks a default boss. OnOpen does not reset
    /// this flag, so later openings reselect the last chosen boss.
    /// </summary>
    protected bool firstRun = true;

    protected override void OnOpen()
    {
        base.OnOpen();
        // The boss list is filled only when the manager answers and raises its info-update event.
        GameCenter.wildBossMng.C2S_RequestBossRefresh();
        lastTryPreviewID = 0;
        lastTryPreviewTime = 0;
    }

    void Update()
    {
        // For example, with curDate.bossId 7 and lastTryPreviewID 5, a retry happens once a second
        // has passed. lastTryPreviewID changes only when modelTexture exists, so without it this
        // check keeps passing each second.
        if (curDate != null && lastTryPreviewID != curDate.bossId && Time.time - lastTryPreviewTime >= 1.0f)
        {
            lastTryPreviewTime = Time.time;
            if (modelTexture != null)
            {
                GameCenter.previewManager.TryPreviewSingelMonster(curDate.bossId, modelTexture, PreviewConfigType.Task);
                lastTryPreviewID = curDate.bossId;
            }
        }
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
            // Removing the blacklist handler before adding it keeps a single subscription for that
            // event even if binding runs twice.
            GameCenter.wildBossMng.OnWildBossBlackListEvent -= Refresh;
            GameCenter.wildBossMng.OnWildBossInfoUpdate += Refresh;
            GameCenter.wildBossMng.OnWildBossBlackListEvent += Refresh;
        }
        else
        {
            GameCenter.wildBossMng.OnWildBossInfoUpdate -= Refresh;
            GameCenter.wildBossMng.OnWildBossBlackListEvent -= Refresh;
        }
    }

    #region 事件函数

    void OnClickGoTo(GameObject _obj)
    {
        if (curDate != null)
            GameCenter.curMainPlayer.GoTraceWildBoss(curDate.bossId);
        // The short delay lets the trace start before all UI is switched off.
        Invoke("CloseWnd", 0.3f);
    }

    void CloseWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
    }

    void OnClickTrans(GameObject _obj)
    {
        // Transfers are refused with client message 464 inside a 25-unit cooldown. For example, a
        // last request at 100 and a CurTime of 120 gives 20, which is refused. SynchroTime lives
        // on the manager, so the cooldown survives reopening the window.
        if (GameCenter.mainPlayerMng.CurTime - GameCenter.wildBossMng.SynchroTime < 25)
        {
            GameCenter.messageMng.AddClientMsg(464);
            return;
        }
        GameCenter.wildBossMng.C2S_RequestTransBossID(curDate.bossId);
        GameCenter.wildBossMng.SynchroTime = GameCenter.mainPlayerMng.CurTime;
    }

    void OnClickScreen(GameObject _obj)
    {
        GameCenter.wildBossMng.C2S_RequestScreenBossID(curDate.bossId);
    }

    void OnClickCancel(GameObject _obj)
    {
        GameCenter.wildBossMng.C2S_RequestCancelBossID(curDate.bossId);
    }

    #endregion

    #region 刷新VIEW

    public void Refresh()
    {
        int vipLevel = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
        FDictionary b_dic = ConfigMng.Instance.GetWildBossRefTable();//read config.
        foreach (BossWildRef _bc in b_dic.Values)
        {
            if (!allItems.ContainsKey(_bc.id))
            {
                // Each new item gets RefreshBossItem as its selection callback.
                WildBossUI bossItem = WildBossUI.CreateNew(b_dic[_bc.id] as BossWildRef, grid.transform, RefreshBossItem);
                allItems.Add(_bc.id, bossItem);
            }
            else
            {
                allItems[_bc.id].SetData((b_dic[_bc.id] as BossWildRef), RefreshBossItem);
                allItems[_bc.id].gameObject.SetActive(true);
            }
        }

        //默认选中指定BOSS，否则选中第一个.
        if (firstRun)
        {
            firstRun = false;
            if (GameCenter.wildBossMng.CheckBossID == 0)
            {
                // With no target boss requested, config row id 1 is the default. Selection goes
                // through the item's OnClick handler, the same path as a user click.
                allItems[1].SendMessage("OnClick", allItems[1].bossObj, SendMessageOptions.RequireReceiver);
            }
            else
            {
                // CheckBossID is a boss id, not a row id, so it is mapped to its config row first.
                // If no row matches, selection falls back to row 1.
                BossWildRef checkBossRef = ConfigMng.Instance.GetWildBossByBossIDRef(GameCenter.wildBossMng.CheckBossID);
                if (checkBossRef != null)
                    allItems[checkBossRef.id].SendMessage("OnClick", allItems[checkBossRef.id].bossObj, SendMessageOptions.RequireReceiver);
                else
                    allItems[1].SendMessage("OnClick", allItems[1].bossObj, SendMessageOptions.RequireReceiver);
            }
        }
        else
        {//刷新当前信息(数据是更新完毕的了)。
            // Reselecting the current row redraws its details with the updated data.
            allItems[curDate.id].SendMessage("OnClick", allItems[curDate.id].bossObj, SendMessageOptions.RequireReceiver);
        }
        if (grid != null)
            grid.Reposition();

        // VIP level 3 and above gets the transfer button; lower levels get the walk-to button
        // instead.
        if (vipLevel >= 3)
        {
            if (goBtn != null)
                goBtn.gameObject.SetActive(false);
            if (transBtn != null)
                transBtn.gameObject.SetActive(true);
        }
        else
        {
            if (goBtn != null)
                goBtn.gameObject.SetActive(true);
            if (transBtn != null)
                transBtn.gameObject.SetActive(false);
        }

    }

    #endregion

    public void RefreshBossItem(GameObject go)
    {
        // The boss row travels as the listener parameter on the clicked object.
        BossWildRef _bref = UIEventListener.Get(go).parameter as BossWildRef;
        curDate = _bref;

        //BOSS类型标识。
        if (_bref.bossType == BossType.FIGHT)
        {
            if (together != null)
                together.SetActive(false);
            if (fight != null)
                fight.SetActive(true);
        }
        else if (_bref.bossType == BossType.TOGETHER)
        {
            if (together != null)
                together.SetActive(true);
            if (fight != null)
                fight.SetActive(false);
        }

        equipmentList.Clear();

        //name.
        if (bossName != null)
            bossName.text = "[b]" + _bref.name;
        if (place != null)
            place.text = "[b]" + _bref.sceneName;

        if (time != null)
        {
            time.text = "";
            time.text = GameCenter.wildBossMng.BossRefTimes(_bref.distributionId);
        }

        // A boss already screened shows the cancel control; otherwise the screen control is shown.
        if (GameCenter.wildBossMng.CurBossIsScreen(_bref.bossId))
        {
            if (screenObj != null)
                screenObj.SetActive(false);
            if (cancelObj != null)
                cancelObj.SetActive(true);
        }
        else
        {
            if (screenObj != null)
                screenObj.SetActive(true);
            if (cancelObj != null)
                cancelObj.SetActive(false);
        }

        HideItems();
        // A drop is listed only if its req_prof equals the player's profession or is 0. For
        // example, with drops whose professions are 2 and 0 and a player of profession 1, only the
        // second is listed. Ids with no equipment entry are skipped.
        for (int i = 0; i < _bref.rewardShow.Count; i++)
        {
            EquipmentRef reward = ConfigMng.Instance.GetEquipmentRef(_bref.rewardShow[i]);

            if (reward != null)
            {
                int reqProf = reward.req_prof;
                int mainProf = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;

                //根据主角职业或者装备本身是否为0,验证是否需要显示此装备。
                if (reqProf == mainProf || reqProf == 0)
                {
                    equipmentList.Add(_bref.rewardShow[i]);
                }
            }
        }

        // Slot i is refilled or created for the i-th drop. Slots left over from a boss with more
        // drops stay hidden by HideItems.
        for (int i = 0; i < equipmentList.Count; i++)
        {
            EquipmentInfo equipment = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
            if (!bossDropItems.ContainsKey(i))
            {
                //如果不存在则创建。
                ItemUI dropItem = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one, true);
                dropItem.FillInfo(equipment);
                bossDropItems.Add(i, dropItem);
            }
            else //如果已经被创建则刷新并显示。
            {
                bossDropItems[i].FillInfo(equipment);
                bossDropItems[i].gameObject.SetActive(true);
            }

            // Repositioning runs after every added drop, so the grid and scroll view end up laid
            // out for the full list.
            if (itemGrid != null)
                itemGrid.Reposition();

            if (view != null)
                view.ResetPosition();
        }
    }

    void HideItems()
    {
        // Slots are looked up by index 0..Count-1, which matches the keys because slots are only
        // ever added in index order.
        for (int i = 0; i < bossDropItems.Count; i++)
        {
            if (bossDropItems[i] != null)
            {
                bossDropItems[i].gameObject.SetActive(false);
            }
        }
    }

}
