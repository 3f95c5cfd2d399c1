using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The names of the matched players who are ready.
    /// </summary>
    public class pt_dungeon_match_ready_d305
    {
        public List<string> ready_list = new List<string>();
    }
}
