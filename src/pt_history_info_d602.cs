using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's recent encounters; sent on connect and after each change.
    /// </summary>
    public class pt_history_info_d602
    {
        public List<history_des> history = new List<history_des>();
    }
}
