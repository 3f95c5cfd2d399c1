using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's entourages, answering pt_req_entourage_list_c507.
    /// </summary>
    public class pt_entourage_list_d507
    {
        public List<entourage_des> entourages = new List<entourage_des>();
    }
}
