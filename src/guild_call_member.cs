namespace st.net.NetBase
{
    /// <summary>
    /// A player of the guild dungeon call; state true once in the team.
    /// </summary>
    public class guild_call_member
    {
        public ulong uid;
        public string name;
        public uint lev;
        public uint gs;
        public uint prof;
        public bool state;
        public uint post;
    }
}
