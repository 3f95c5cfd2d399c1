using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The malls' lists from the server, by mall type, and the mall requests.
/// </summary>
public class MallMng
{
    protected Dictionary<int, MallMngData> mallDic = new Dictionary<int, MallMngData>();

    /// <summary>
    /// A mall's list came in: its mall type.
    /// </summary>
    public event Action<int> OnRefreshMallEvent;

    public MallMng()
    {
        GameCenter.netClient.Register<pt_mall_info_d201>(S2C_MallInfo);
    }

    /// <summary>
    /// 2007 asks for the list, 2008 for a paid refresh; the answer raises OnRefreshMallEvent.
    /// </summary>
    public void C2S_AskRefresh(ushort msgCode, int mallType)
    {
        pt_req_mall_refresh_c201 msg = new pt_req_mall_refresh_c201();
        msg.code = msgCode;
        msg.mall_type = (uint)mallType;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_BuyItem(int mallType, int cellId, int num)
    {
        pt_req_mall_buy_c202 msg = new pt_req_mall_buy_c202();
        msg.mall_type = (uint)mallType;
        msg.cell_id = (uint)cellId;
        msg.num = (uint)num;
        GameCenter.netClient.Send(msg);
    }

    /// <summary>
    /// The mall's last list; empty before the server sent one.
    /// </summary>
    public MallMngData GetMallDicByMallId(int mallType)
    {
        MallMngData data;
        if (!mallDic.TryGetValue(mallType, out data))
        {
            data = new MallMngData();
            mallDic[mallType] = data;
        }
        return data;
    }

    /// <summary>
    /// Seconds since 1970 as local date and time.
    /// </summary>
    public string ToDateTime(int time)
    {
        return DateTimeOffset.FromUnixTimeSeconds(time).LocalDateTime.ToString("yyyy-MM-dd HH:mm");
    }

    protected void S2C_MallInfo(pt_mall_info_d201 pt)
    {
        MallMngData data = GetMallDicByMallId((int)pt.mall_type);
        data.autoFreshTimes = (int)pt.auto_fresh_time;
        data.mallCellDic.Clear();
        for (int i = 0; i < pt.cells.Count; i++)
        {
            data.mallCellDic[i] = pt.cells[i];
        }
        if (OnRefreshMallEvent != null)
        {
            OnRefreshMallEvent((int)pt.mall_type);
        }
    }
}
