/*
 * Requests the entourage list for an action type and stores the server's reply in place of the
 * previous list.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The main player's entourages, as the server lists them.
/// </summary>
public class EntourageMng
{
    protected List<entourage_des> entourageList = new List<entourage_des>();

    public EntourageMng()
    {
        GameCenter.netClient.Register<pt_entourage_list_d507>(S2C_EntourageList);
    }

    public void C2S_EntourageAllList(EntourageActionType type)
    {
        pt_req_entourage_list_c507 msg = new pt_req_entourage_list_c507();
        msg.type = (uint)type;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_EntourageList(pt_entourage_list_d507 pt)
    {
        // Raises no event, so nothing is told when the list changes.
        entourageList = pt.entourages;
    }
}
