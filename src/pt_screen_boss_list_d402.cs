using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The ids of the bosses the player screened, after a change.
    /// </summary>
    public class pt_screen_boss_list_d402
    {
        public List<uint> screen_list = new List<uint>();
    }
}
