/*
 * Keeps the client's dungeon state in step with the server. The C2S_ methods send requests.
 * Replies arrive through the handlers registered in the constructor, which overwrite the stored
 * state and raise the matching events so windows redraw. A match runs in order: S2C_MatchSucc
 * stores the players and opens the ready window, S2C_MatchReady replaces the ready list as members
 * confirm, and S2C_MatchEnd clears both and closes the window.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The dungeons: progress, clear count and claimed clear-count rewards, the chapter chosen, and the
/// match found with its players and ready list.
/// </summary>
public class DungeonMng
{
    protected int curPassId;
    protected int matchSuccGroupID;
    protected FDictionary dGMatchPlayerDic = new FDictionary();
    protected List<string> matchReadySuccList = new List<string>();

    public DungeonChapter curChooseChapter;
    /// <summary>
    /// Dungeons cleared.
    /// </summary>
    public int dungenTimes;
    public List<int> haveGetRewardList = new List<int>();

    /// <summary>
    /// The pass id reached: a chapter opens at its light, a dungeon counts as passed at its normalLev.
    /// </summary>
    public int CurPassId { get { return curPassId; } }
    /// <summary>
    /// 0 normal, 1 hero.
    /// </summary>
    public int CurChapterDiff { get; set; }
    public int MatchSuccGroupID { get { return matchSuccGroupID; } }
    public bool IsNeedOpenDungeonReady { get; set; }
    /// <summary>
    /// The matched players (DungeonInfo) by name.
    /// </summary>
    public FDictionary DGMatchPlayerDic { get { return dGMatchPlayerDic; } }
    public List<string> MatchReadySuccList { get { return matchReadySuccList; } }

    public event Action OnChapterRewardUpdate;
    public event Action OnDGMatchPlayerUpdate;
    public event Action OnDungeonInfoListUpdate;
    public event Action OnMatchReadySuccUpdate;

    public DungeonMng()
    {
        // Registering here means GameCenter.netClient must exist before this manager is built;
        // NetClient.Dispatch then calls these handlers on the main thread.
        GameCenter.netClient.Register<pt_dungeon_info_d301>(S2C_DungeonInfo);
        GameCenter.netClient.Register<pt_dungeon_reward_list_d302>(S2C_RewardList);
        GameCenter.netClient.Register<pt_dungeon_match_d304>(S2C_MatchSucc);
        GameCenter.netClient.Register<pt_dungeon_match_ready_d305>(S2C_MatchReady);
        GameCenter.netClient.Register<pt_dungeon_match_end_d306>(S2C_MatchEnd);
    }

    public void C2S_RequestDGFreeNum()
    {
        GameCenter.netClient.Send(new pt_req_dungeon_info_c301());
    }

    public void C2S_HaveGetRewardList()
    {
        GameCenter.netClient.Send(new pt_req_dungeon_reward_list_c302());
    }

    public void C2S_ReqGetReward(int id)
    {
        pt_req_get_dungeon_reward_c303 msg = new pt_req_get_dungeon_reward_c303();
        msg.id = id;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_MatchReadyWndReady()
    {
        GameCenter.netClient.Send(new pt_req_dungeon_match_ready_c305());
    }

    public void C2S_MatchReadyWndCancle()
    {
        GameCenter.netClient.Send(new pt_req_dungeon_match_cancel_c306());
    }

    protected void S2C_DungeonInfo(pt_dungeon_info_d301 pt)
    {
        // Both events fire on this reply, because chapter views and clear-count reward views both
        // read the pass id and clear count.
        curPassId = pt.pass_id;
        dungenTimes = pt.dungeon_times;
        if (OnDungeonInfoListUpdate != null)
        {
            OnDungeonInfoListUpdate();
        }
        if (OnChapterRewardUpdate != null)
        {
            OnChapterRewardUpdate();
        }
    }

    protected void S2C_RewardList(pt_dungeon_reward_list_d302 pt)
    {
        // The field now refers to the message's own list, so a caller holding the old list keeps
        // the old contents.
        haveGetRewardList = pt.reward_list;
        if (OnChapterRewardUpdate != null)
        {
            OnChapterRewardUpdate();
        }
    }

    /// <summary>
    /// A match found: keeps its players and opens the ready window.
    /// </summary>
    protected void S2C_MatchSucc(pt_dungeon_match_d304 pt)
    {
        matchSuccGroupID = pt.group_id;
        // Both collections are emptied first, so players and ready marks from an earlier match
        // never carry into this one; a name sent twice keeps its last record.
        dGMatchPlayerDic.Clear();
        matchReadySuccList.Clear();
        foreach (dungeon_match_player player in pt.players)
        {
            dGMatchPlayerDic[player.name] = new DungeonInfo(player);
        }
        // Stays true until S2C_MatchEnd resets it.
        IsNeedOpenDungeonReady = true;
        GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONREADY);
        if (OnDGMatchPlayerUpdate != null)
        {
            OnDGMatchPlayerUpdate();
        }
    }

    protected void S2C_MatchReady(pt_dungeon_match_ready_d305 pt)
    {
        // Replaces the list as a whole rather than adding names, so each message must carry the
        // full set of ready players.
        matchReadySuccList = pt.ready_list;
        if (OnMatchReadySuccUpdate != null)
        {
            OnMatchReadySuccUpdate();
        }
    }

    /// <summary>
    /// Raises no event, so windows listening on OnDGMatchPlayerUpdate or OnMatchReadySuccUpdate see
    /// the cleared collections only when they read them again.
    /// </summary>
    protected void S2C_MatchEnd(pt_dungeon_match_end_d306 pt)
    {
        dGMatchPlayerDic.Clear();
        matchReadySuccList.Clear();
        IsNeedOpenDungeonReady = false;
        GameCenter.uIMng.ReleaseGUI(GUIType.DUNGEONREADY);
    }
}
