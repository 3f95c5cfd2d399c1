using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The guild dungeon call: who called and its players; sent on connect and after each change.
    /// </summary>
    public class pt_guild_call_d504
    {
        public ulong call_uid;
        public List<guild_call_member> players = new List<guild_call_member>();
    }
}
