using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The player's relics, the relic shown as active and the rubbish sword's level; sent on connect.
    /// </summary>
    public class pt_relic_info_d801
    {
        public uint show_act_id;
        public uint rubbish_sword_lev;
        public List<relic_info> relics = new List<relic_info>();
    }
}
