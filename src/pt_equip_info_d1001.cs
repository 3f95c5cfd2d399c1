using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's worn equipment (item ids); sent on connect and after each change.
    /// </summary>
    public class pt_equip_info_d1001
    {
        public List<uint> equips = new List<uint>();
    }
}
