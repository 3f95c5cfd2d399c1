namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the hauling data of the move-sand NPCs.
    /// </summary>
    public class pt_req_move_sand_data_c901
    {
    }
}
