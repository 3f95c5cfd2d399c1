/*
 * Shows the reward window after a guild boss kill, on the TIP layer without closing other windows.
 * Refresh fills the boss name and reward icons from wildBossMng. It runs only when OnBossWinUpdate
 * fires while bound, not on open. Separately, Start hides winFinish and reveals it three seconds
 * later through Invoke. The sure button releases the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildKillBossRewardWnd : GUIBase {

    //UI屬性
    public GameObject winFinish;
    public UIExGrid itemGrid;
    public UILabel bossName;
    public UIButton sureBtn;

    //數據
    private Dictionary<int, ItemUI> settlementItems = new Dictionary<int, ItemUI>();
    
    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;

        // Hidden here and again in Start, so winFinish stays off until delay runs.
        if (winFinish != null)
        {
            winFinish.SetActive(false);
        }

        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickQuitBtn;
        }
    }

	void Start () {

        if (winFinish != null)
        {
            winFinish.SetActive(false);
        }

        Determine();
	}

    void delay()
    {
        if (winFinish != null)
        {
            winFinish.SetActive(true);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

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
            GameCenter.wildBossMng.OnBossWinUpdate += Refresh;
        }
        else
        {
            GameCenter.wildBossMng.OnBossWinUpdate -= Refresh;
        }
    }

    void Determine()
    {
        // Invoke finds the method by its name string, so renaming delay would silently stop
        // winFinish from ever appearing.
        Invoke("delay", 3);
    }

    void OnClickQuitBtn(GameObject obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDKILLBOSSWIN);
    }
    public void Refresh()
    {
        // The name comes from the monster config for wildBossMng.BossID; without an entry the
        // label keeps its old text.
        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(GameCenter.wildBossMng.BossID);

        if (monsterRef != null && bossName != null)
        {
            bossName.text = "[b]" + monsterRef.name;
        }

        List<WildBossInfo> settlementList = GameCenter.wildBossMng.bossWinSettlementList;

        // Rows are keyed by list index and reused; rows whose index is beyond a shorter new list
        // are hidden.
        for (int index = 0; index < settlementList.Count; index++)
        {
            // Each entry becomes a preview item built from its BossItemID and BossItemNum.
            EquipmentInfo itemInfo = new EquipmentInfo(settlementList[index].BossItemID, settlementList[index].BossItemNum, EquipmentBelongTo.PREVIEW);
            if (!settlementItems.ContainsKey(index))
            {
                ItemUI settlementItemUI = ItemUI.CreatNew(itemGrid, index, null);
                settlementItemUI.FillInfo(itemInfo);
                settlementItems.Add(index, settlementItemUI);
            }
            else
            {
                settlementItems[index].FillInfo(itemInfo);
                settlementItems[index].gameObject.SetActive(true);
            }
        }
        foreach (KeyValuePair<int, ItemUI> item in settlementItems)
        {
            if (item.Key >= settlementList.Count) item.Value.gameObject.SetActive(false);
        }

        if (itemGrid != null)
        {
            itemGrid.Reposition();
        }
    }
}
