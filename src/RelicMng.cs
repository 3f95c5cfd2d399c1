/*
 * Holds the relic list the server sends and sends claim requests. S2C_RelicInfo rebuilds the whole
 * list. S2C_GetRelic, the reply to a claim, updates one existing RelicInfo, which raises its own
 * event if its owned state changed.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The player's relics from the server, and claiming one.
/// </summary>
public class RelicMng
{
    protected List<RelicInfo> relicList = new List<RelicInfo>();
    protected int showActId;
    protected int rubbishSwordLev;

    public List<RelicInfo> RelicList { get { return relicList; } }
    /// <summary>
    /// The relic shown as active.
    /// </summary>
    public int ShowActId { get { return showActId; } }
    public int RubbishSwordLev { get { return rubbishSwordLev; } }
    /// <summary>
    /// Index of the relic the upgrade window shows.
    /// </summary>
    public int CurCheckRelicIndex { get; set; }

    public RelicMng()
    {
        GameCenter.netClient.Register<pt_relic_info_d801>(S2C_RelicInfo);
        GameCenter.netClient.Register<pt_get_relic_d802>(S2C_GetRelic);
    }

    public RelicInfo GetRelicInfo(int id)
    {
        // Searches linearly by id and returns null when the relic is not in the list.
        return relicList.Find(x => x.ID == id);
    }

    public void C2S_RequestGetRelic(RelicInfo info)
    {
        pt_req_get_relic_c802 msg = new pt_req_get_relic_c802();
        msg.id = (uint)info.ID;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_RelicInfo(pt_relic_info_d801 pt)
    {
        showActId = (int)pt.show_act_id;
        rubbishSwordLev = (int)pt.rubbish_sword_lev;
        // New RelicInfo objects replace the old ones, so handlers subscribed to
        // OnCanGetStateUpdate on the old objects are not called after this.
        relicList.Clear();
        foreach (relic_info relic in pt.relics)
        {
            relicList.Add(new RelicInfo(relic));
        }
    }

    protected void S2C_GetRelic(pt_get_relic_d802 pt)
    {
        RelicInfo info = GetRelicInfo((int)pt.relic.id);
        // A relic that is not yet in the list is ignored.
        if (info != null)
        {
            info.Update(pt.relic);
        }
    }
}
