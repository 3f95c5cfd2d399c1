namespace st.net.NetBase
{
    /// <summary>
    /// Sends a player out of the guild dungeon call's team.
    /// </summary>
    public class pt_req_refuse_guild_call_c502
    {
        public ulong uid;
    }
}
