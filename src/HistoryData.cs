using st.net.NetBase;

/// <summary>
/// A recent encounter of the main player, as the server sends it.
/// </summary>
public class HistoryData
{
    public string historyName;
    public string historyTime;
    public HistoryState historyState;

    public HistoryData(history_des des)
    {
        historyName = des.name;
        historyTime = des.time;
        historyState = (HistoryState)des.state;
    }
}
