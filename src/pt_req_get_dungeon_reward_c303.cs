namespace st.net.NetBase
{
    /// <summary>
    /// Claims a clear-count reward (DungenrewardRef id).
    /// </summary>
    public class pt_req_get_dungeon_reward_c303
    {
        public int id;
    }
}
