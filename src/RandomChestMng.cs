using st.net.NetBase;

/// <summary>
/// The random chests: the jackpot type the chest window opens on, and the draws.
/// </summary>
public class RandomChestMng
{
    public JacketPotType JacketPotOpenType { get; set; }

    public void C2S_AskSelectChest(int drawId, int times)
    {
        pt_req_select_chest_c905 msg = new pt_req_select_chest_c905();
        msg.draw_id = drawId;
        msg.times = times;
        GameCenter.netClient.Send(msg);
    }
}
