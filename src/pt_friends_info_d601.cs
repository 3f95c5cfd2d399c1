using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's friends, the names praised and the blacklist; sent on connect and after
    /// each change.
    /// </summary>
    public class pt_friends_info_d601
    {
        public List<friend_des> friends = new List<friend_des>();
        public List<string> praised = new List<string>();
        public List<blacklist_des> blacklist = new List<blacklist_des>();
    }
}
