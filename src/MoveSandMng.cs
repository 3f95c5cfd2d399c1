using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The hauling quests of the move-sand NPCs: one MoveSandInfo per NPC of the config, with the data
/// the server sends.
/// </summary>
public class MoveSandMng
{
    public List<MoveSandInfo> moveSandList = new List<MoveSandInfo>();

    /// <summary>
    /// The tier the hauling was bettered to (0 none).
    /// </summary>
    public int CurMoveSandBetterID { get; set; }

    public event Action OnMoveSandNumUpdate;

    public MoveSandMng()
    {
        foreach (MoveSandRef refData in ConfigMng.Instance.LoadTable<MoveSandRefTable>().infoList)
        {
            moveSandList.Add(new MoveSandInfo(refData));
        }
        GameCenter.netClient.Register<pt_move_sand_data_d901>(S2C_MoveSandData);
    }

    public void C2S_RequestMoveSandData()
    {
        GameCenter.netClient.Send(new pt_req_move_sand_data_c901());
    }

    protected void S2C_MoveSandData(pt_move_sand_data_d901 pt)
    {
        foreach (move_sand_des data in pt.list)
        {
            MoveSandInfo info = moveSandList.Find(x => x.NpcID == data.npc_id);
            if (info != null)
            {
                info.Update(data);
            }
        }
        if (OnMoveSandNumUpdate != null)
        {
            OnMoveSandNumUpdate();
        }
    }
}
