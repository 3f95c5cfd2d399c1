namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the clear-count rewards already claimed.
    /// </summary>
    public class pt_req_dungeon_reward_list_c302
    {
    }
}
