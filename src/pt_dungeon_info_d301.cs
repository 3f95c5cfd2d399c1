namespace st.net.NetBase
{
    /// <summary>
    /// The dungeon progress (the pass id reached) and the clear count; sent on connect and on request.
    /// </summary>
    public class pt_dungeon_info_d301
    {
        public int pass_id;
        public int dungeon_times;
    }
}
