using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The state of every field boss and the ids of the bosses the player screened.
    /// </summary>
    public class pt_boss_info_d401
    {
        public List<boss_state_des> bosses = new List<boss_state_des>();
        public List<uint> screen_list = new List<uint>();
    }
}
