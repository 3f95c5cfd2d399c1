/*
 * Shows a boss-kill result window with the boss name, the player's damage and rank, and a grid of
 * reward items. While bound, it listens to wildBossMng.OnBossWinUpdate, and each update runs
 * Refresh. Both Start and Refresh call Determine, which switches between the rank label and the
 * noRank marker based on KillRank. Determine also schedules winFinish to appear three seconds
 * later. Reward cells are kept between refreshes and reused by their position in the settlement
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossRewardWnd : GUIBase
{
    /// <summary>
    /// Copy of KillRank taken by Determine; zero means the player has no rank.
    /// </summary>
    protected int curRank;

    public GameObject winFinish;

    public UIExGrid itemGrid;

    public UILabel bossName;

    public UILabel damage;

    public UILabel rank;

    public GameObject noRank;

    public UIButton qiutBtn;

    /// <summary>
    /// Reward cells keyed by index in bossWinSettlementList; cells are hidden, never removed, when
    /// the list shrinks.
    /// </summary>
    private Dictionary<int, ItemUI> settlementItems = new Dictionary<int, ItemUI>();

    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;        

        // winFinish starts hidden so it only appears once the delay in Determine has run.
        if (winFinish != null)
        {
            winFinish.SetActive(false);
        }

        if (qiutBtn != null)
        {
            // Bound once here; Awake runs once per component, so the handler is not added twice.
            UIEventListener.Get(qiutBtn.gameObject).onClick = OnClickQuitBtn;
        }
    }

    private void Start()
    {
        if (winFinish != null)
        {
            winFinish.SetActive(false);
        }

        Determine();
    }

    /// <summary>
    /// Called only through Invoke by its string name, so renaming this method stops winFinish from
    /// ever being shown.
    /// </summary>
    private void delay()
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

    private void Determine()
	{
		curRank = GameCenter.wildBossMng.KillRank;
		
		// A rank of zero is treated as "not ranked", so the noRank marker is shown instead of the
		// number.
		if (curRank == 0)
		{
			if (rank != null)
			{
				rank.gameObject.SetActive(false);
			}
			if (noRank != null)
			{
				noRank.SetActive(true);
			}
            Invoke("delay", 3);
        }
		else
		{
			if (rank != null)
			{
				rank.gameObject.SetActive(true);
			}
			if (noRank != null)
			{
				noRank.SetActive(false);
			}
            Invoke("delay", 3);
        }

	}


    private void OnClickQuitBtn(GameObject obj)
    {
        // Quitting releases the window by its GUI type rather than closing this component
        // directly.
        GameCenter.uIMng.ReleaseGUI(GUIType.WILDBOSSWIN);
    }

	public void Refresh()
	{
		// A later result while the window is open shows its own rank or the "no rank" marker.
		Determine();
		MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(GameCenter.wildBossMng.BossID);
		if (monsterRef != null)
		{
			if (bossName != null)
			{
				bossName.text = "[b]"+monsterRef.name;
			}
		}
		else
		{
			Debug.LogError("怪物表中找不到id为：" + GameCenter.wildBossMng.BossID + " 的配置");
		}

		if (rank != null)
		{
			rank.text = "[b]"+GameCenter.wildBossMng.KillRank.ToString();
		}

		if (damage != null)
		{
			damage.text = "[b]"+GameCenter.wildBossMng.KillBossDamage.ToString();
			// The label text is set first, then a tween runs on the same object with the damage as
			// an int; int.Parse throws if KillBossDamage's text is not an integer within int
			// range.
			TweenerUILabel.Begin(damage.gameObject, 1, int.Parse(GameCenter.wildBossMng.KillBossDamage.ToString()),0);
		}
		
		List<WildBossInfo> settlement = GameCenter.wildBossMng.bossWinSettlementList;

		// Example: a first refresh with 4 rewards creates cells 0–3; a later one with 2 refills
		// and shows cells 0 and 1.
		for (int i = 0; i < settlement.Count; i++)
		{
			EquipmentInfo itemInfo = new EquipmentInfo(settlement[i].BossItemID, settlement[i].BossItemNum, EquipmentBelongTo.PREVIEW);
			
			if (!settlementItems.ContainsKey(i))
			{
				ItemUI itemUI = ItemUI.CreatNew(itemGrid, i, null);
				itemUI.FillInfo(itemInfo);
				settlementItems.Add(i, itemUI);
			}
			else
			{
				settlementItems[i].FillInfo(itemInfo);
				settlementItems[i].gameObject.SetActive(true);
				
			}	
		}
		foreach (KeyValuePair<int, ItemUI> item in settlementItems)
		{
			// Continuing the example, cells 2 and 3 are hidden here but kept for a later, longer
			// list.
			if (item.Key >= settlement.Count) item.Value.gameObject.SetActive(false);
		}
		
		if (itemGrid != null)
		{   
            itemGrid.Reposition();
		} 
	}

}
