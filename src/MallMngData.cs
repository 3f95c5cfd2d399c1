using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The last list the server sent for one mall.
/// </summary>
public class MallMngData
{
    /// <summary>
    /// Seconds since 1970 of the next automatic refresh; 0 for none.
    /// </summary>
    public int autoFreshTimes;
    /// <summary>
    /// The cells in the server's order, keyed 0..Count-1.
    /// </summary>
    public Dictionary<int, store_cell_info> mallCellDic = new Dictionary<int, store_cell_info>();
}
