namespace st.net.NetBase
{
    /// <summary>
    /// Answers an application to the guild dungeon call: agree 1, refuse 0.
    /// </summary>
    public class pt_req_agree_guild_call_c501
    {
        public ulong uid;
        public uint agree;
    }
}
