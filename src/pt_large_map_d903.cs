using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The world map spots (BigMapRef ids) the player may fly to.
    /// </summary>
    public class pt_large_map_d903
    {
        public List<int> map_list = new List<int>();
    }
}
