using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The world map: the spots the player may fly to (by BigMapRef id), and the flights.
/// </summary>
public class LargeMapMng
{
    protected Dictionary<int, LargeMapInfo> largeMapDic = new Dictionary<int, LargeMapInfo>();

    public Dictionary<int, LargeMapInfo> LargeMapDic { get { return largeMapDic; } }

    public event Action UpdateLargeMap;

    public LargeMapMng()
    {
        GameCenter.netClient.Register<pt_large_map_d903>(S2C_LargeMap);
    }

    /// <summary>
    /// Asks the server for every spot the player may fly to.
    /// </summary>
    public void AllMapAdd()
    {
        GameCenter.netClient.Send(new pt_req_large_map_c903());
    }

    public void C2S_FlyToMap(int mapId)
    {
        pt_req_fly_map_c904 msg = new pt_req_fly_map_c904();
        msg.map_id = mapId;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_LargeMap(pt_large_map_d903 pt)
    {
        largeMapDic.Clear();
        BigMapRefTable table = ConfigMng.Instance.LoadTable<BigMapRefTable>();
        foreach (int id in pt.map_list)
        {
            BigMapRef refData = table.infoList.Find(x => x.id == id);
            if (refData != null)
            {
                largeMapDic[id] = new LargeMapInfo(refData);
            }
        }
        if (UpdateLargeMap != null)
        {
            UpdateLargeMap();
        }
    }
}
