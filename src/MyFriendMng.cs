/*
 * Mirrors the server's friend data. S2C_FriendsInfo rebuilds the friend table, the praised names
 * and the blacklist in one go and raises OnMyFriendsInfoUpdate. S2C_HistoryInfo rebuilds the
 * encounter table and raises OnHistoryInfoUpdate. The Check methods answer from these tables. The
 * C2S_ methods only send requests, and their effects appear when the server next sends these
 * messages.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The main player's friends, recent encounters, praises and blacklist, and the requests about
/// them. GameCenter.newMyFriendMng and GameCenter.myFriendMng are this one manager.
/// </summary>
public class MyFriendMng
{
    /// <summary>
    /// Friend name to whether the friend is online.
    /// </summary>
    protected Dictionary<string, bool> friends = new Dictionary<string, bool>();
    protected List<string> praised = new List<string>();
    protected FDictionary historyDictionary = new FDictionary();

    /// <summary>
    /// Encounters by name (HistoryData).
    /// </summary>
    public FDictionary HistoryDictionary { get { return historyDictionary; } }
    /// <summary>
    /// The encounters in display order; the history window rebuilds it.
    /// </summary>
    public List<HistoryData> historyList = new List<HistoryData>();
    public List<BlacklistData> blackList = new List<BlacklistData>();

    public event Action OnHistoryInfoUpdate;
    public event Action OnMyFriendsInfoUpdate;

    public MyFriendMng()
    {
        GameCenter.netClient.Register<pt_friends_info_d601>(S2C_FriendsInfo);
        GameCenter.netClient.Register<pt_history_info_d602>(S2C_HistoryInfo);
    }

    /// <summary>
    /// Also true for an offline friend, since only membership is checked.
    /// </summary>
    public bool CheckPlayerIsMyFriends(string name)
    {
        return friends.ContainsKey(name);
    }

    public bool CheckPlayerIsOnlineByName(string name)
    {
        bool online;
        // A name that is not in the friend table counts as offline.
        return friends.TryGetValue(name, out online) && online;
    }

    public bool CheckPlayerIsPraiseByName(string name)
    {
        return praised.Contains(name);
    }

    public void C2S_RequestFriends(MyFriendActionType type)
    {
        pt_req_friend_action_c603 msg = new pt_req_friend_action_c603();
        msg.action_type = (uint)type;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_RequestAddSearch(string name)
    {
        pt_req_add_friend_c604 msg = new pt_req_add_friend_c604();
        msg.name = name;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_AskNamePraise(string name)
    {
        pt_req_praise_c605 msg = new pt_req_praise_c605();
        msg.name = name;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_FriendsInfo(pt_friends_info_d601 pt)
    {
        // Cleared before filling, so names the server drops disappear; a name sent twice keeps its
        // last online flag.
        friends.Clear();
        foreach (friend_des friend in pt.friends)
        {
            friends[friend.name] = friend.online;
        }
        // The field now holds the message's own list; CheckPlayerIsPraiseByName searches it
        // linearly.
        praised = pt.praised;
        blackList.Clear();
        foreach (blacklist_des black in pt.blacklist)
        {
            blackList.Add(new BlacklistData(black));
        }
        if (OnMyFriendsInfoUpdate != null)
        {
            OnMyFriendsInfoUpdate();
        }
    }

    protected void S2C_HistoryInfo(pt_history_info_d602 pt)
    {
        // Only the table is rebuilt here; a name sent twice keeps its last record.
        historyDictionary.Clear();
        foreach (history_des history in pt.history)
        {
            historyDictionary[history.name] = new HistoryData(history);
        }
        if (OnHistoryInfoUpdate != null)
        {
            OnHistoryInfoUpdate();
        }
    }
}
