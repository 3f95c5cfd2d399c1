namespace st.net.NetBase
{
    /// <summary>
    /// The main player leaves the guild dungeon call.
    /// </summary>
    public class pt_req_quit_guild_call_c503
    {
    }
}
