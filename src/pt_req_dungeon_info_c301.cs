namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the dungeon progress and the clear count.
    /// </summary>
    public class pt_req_dungeon_info_c301
    {
    }
}
