using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The server tells the player a client message, for example why a request was refused.
    /// </summary>
    public class pt_client_msg_d103
    {
        public int msg_id;
        public List<string> args = new List<string>();
    }
}
