using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Field bosses: each boss's state, the bosses the player screened, the teleport wait and the
/// settlement of a beaten boss.
/// </summary>
public class WildBossMng
{
    protected Dictionary<int, WildBossInfo> bossInfoDic = new Dictionary<int, WildBossInfo>();
    protected List<int> screenList = new List<int>();

    /// <summary>
    /// The boss the boss list selects when it first opens (0: the first boss).
    /// </summary>
    public int CheckBossID { get; set; }

    /// <summary>
    /// CurTime of the last teleport request.
    /// </summary>
    public int SynchroTime { get; set; }

    /// <summary>
    /// The last settlement: the boss, the player's rank (0: no rank), damage and loot.
    /// </summary>
    public int BossID { get; protected set; }
    public int KillRank { get; protected set; }
    public int KillBossDamage { get; protected set; }
    public List<WildBossInfo> bossWinSettlementList = new List<WildBossInfo>();

    public event Action OnWildBossInfoUpdate;
    public event Action OnWildBossBlackListEvent;
    public event Action OnBossWinUpdate;

    public WildBossMng()
    {
        GameCenter.netClient.Register<pt_boss_info_d401>(S2C_BossInfo);
        GameCenter.netClient.Register<pt_screen_boss_list_d402>(S2C_ScreenList);
        GameCenter.netClient.Register<pt_boss_settlement_d405>(S2C_BossSettlement);
    }

    /// <summary>
    /// The boss's refresh times, from its distribution row.
    /// </summary>
    public string BossRefTimes(int distributionId)
    {
        MonsterDistributionRef distribution = ConfigMng.Instance.GetMonsterDistributionRef(distributionId);
        return distribution == null ? string.Empty : string.Join(" ", distribution.refreshTime.ToArray());
    }

    public bool CurBossIsScreen(int bossId)
    {
        return screenList.Contains(bossId);
    }

    public WildBossInfo GetWildBossInfoById(int bossId)
    {
        WildBossInfo info;
        bossInfoDic.TryGetValue(bossId, out info);
        return info;
    }

    public void C2S_RequestBossRefresh()
    {
        GameCenter.netClient.Send(new pt_req_boss_refresh_c401());
    }

    public void C2S_RequestScreenBossID(int bossId)
    {
        pt_req_screen_boss_c402 msg = new pt_req_screen_boss_c402();
        msg.boss_id = (uint)bossId;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_RequestCancelBossID(int bossId)
    {
        pt_req_cancel_screen_boss_c403 msg = new pt_req_cancel_screen_boss_c403();
        msg.boss_id = (uint)bossId;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_RequestTransBossID(int bossId)
    {
        pt_req_trans_boss_c404 msg = new pt_req_trans_boss_c404();
        msg.boss_id = (uint)bossId;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_BossInfo(pt_boss_info_d401 pt)
    {
        bossInfoDic.Clear();
        foreach (boss_state_des data in pt.bosses)
        {
            bossInfoDic[(int)data.boss_id] = new WildBossInfo(data);
        }
        SetScreenList(pt.screen_list);
        if (OnWildBossInfoUpdate != null)
        {
            OnWildBossInfoUpdate();
        }
    }

    protected void S2C_ScreenList(pt_screen_boss_list_d402 pt)
    {
        SetScreenList(pt.screen_list);
        if (OnWildBossBlackListEvent != null)
        {
            OnWildBossBlackListEvent();
        }
    }

    protected void SetScreenList(List<uint> list)
    {
        screenList.Clear();
        foreach (uint id in list)
        {
            screenList.Add((int)id);
        }
    }

    /// <summary>
    /// Opens the result window of a field boss, or of a guild boss, and fills it.
    /// </summary>
    protected void S2C_BossSettlement(pt_boss_settlement_d405 pt)
    {
        BossID = (int)pt.boss_id;
        KillRank = (int)pt.rank;
        KillBossDamage = (int)pt.damage;
        bossWinSettlementList.Clear();
        foreach (item_des item in pt.items)
        {
            bossWinSettlementList.Add(new WildBossInfo(item));
        }
        GameCenter.uIMng.SwitchToUI(pt.is_guild ? GUIType.GUILDKILLBOSSWIN : GUIType.WILDBOSSWIN);
        if (OnBossWinUpdate != null)
        {
            OnBossWinUpdate();
        }
    }
}
