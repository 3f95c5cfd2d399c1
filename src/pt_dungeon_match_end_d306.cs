namespace st.net.NetBase
{
    /// <summary>
    /// The dungeon match ended.
    /// </summary>
    public class pt_dungeon_match_end_d306
    {
    }
}
