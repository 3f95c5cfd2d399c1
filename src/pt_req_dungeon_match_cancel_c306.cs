namespace st.net.NetBase
{
    /// <summary>
    /// Leaves the dungeon match, which ends it.
    /// </summary>
    public class pt_req_dungeon_match_cancel_c306
    {
    }
}
