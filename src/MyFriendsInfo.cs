/// <summary>
/// A person in the friend window's lists: an encounter of the history list, or a player of the
/// blacklist.
/// </summary>
public class MyFriendsInfo
{
    protected string historyName;
    protected string historyTime;
    protected HistoryState historyState;
    protected string blackListName;
    protected int blackListLev;
    protected int blackListProp;

    public string HistoryName { get { return historyName; } }
    public string HistoryTime { get { return historyTime; } }
    public HistoryState HistoryState { get { return historyState; } }
    public string BlackListName { get { return blackListName; } }
    public int BlackListLev { get { return blackListLev; } }
    public int BlackListProp { get { return blackListProp; } }

    public MyFriendsInfo(HistoryData data)
    {
        historyName = data.historyName;
        historyTime = data.historyTime;
        historyState = data.historyState;
    }

    public MyFriendsInfo(BlacklistData data)
    {
        blackListName = data.blackListName;
        blackListLev = data.blackListLev;
        blackListProp = data.blackListProp;
    }
}
