using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The hauling data of each move-sand NPC; sent on request and after a hauling task is accepted.
    /// </summary>
    public class pt_move_sand_data_d901
    {
        public List<move_sand_des> list = new List<move_sand_des>();
    }
}
