using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The clear-count rewards (DungenrewardRef ids) claimed; sent on connect, on request and after a claim.
    /// </summary>
    public class pt_dungeon_reward_list_d302
    {
        public List<int> reward_list = new List<int>();
    }
}
