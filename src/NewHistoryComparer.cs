using System.Collections.Generic;

/// <summary>
/// Orders the recent encounters newest first (times are "yyyy-MM-dd HH:mm").
/// </summary>
public class NewHistoryComparer : IComparer<HistoryData>
{
    static NewHistoryComparer instance = new NewHistoryComparer();
    public static NewHistoryComparer Instance { get { return instance; } }

    public int Compare(HistoryData x, HistoryData y)
    {
        return string.CompareOrdinal(y.historyTime, x.historyTime);
    }
}
