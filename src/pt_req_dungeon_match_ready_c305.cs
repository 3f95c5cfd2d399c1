namespace st.net.NetBase
{
    /// <summary>
    /// The main player is ready for the dungeon matched.
    /// </summary>
    public class pt_req_dungeon_match_ready_c305
    {
    }
}
