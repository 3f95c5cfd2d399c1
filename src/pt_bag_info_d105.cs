using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's bag: its size in cells and its stacks; sent on connect and after each change.
    /// </summary>
    public class pt_bag_info_d105
    {
        public uint bag_size;
        public List<item_des> items = new List<item_des>();
    }
}
