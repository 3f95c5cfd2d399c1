using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// A mall's cells with the player's buy counts, and the time (seconds since 1970) of its next
    /// automatic refresh, 0 for none.
    /// </summary>
    public class pt_mall_info_d201
    {
        public uint mall_type;
        public uint auto_fresh_time;
        public List<store_cell_info> cells = new List<store_cell_info>();
    }
}
