namespace st.net.NetBase
{
    /// <summary>
    /// Asks to add the player of that name as a friend.
    /// </summary>
    public class pt_req_add_friend_c604
    {
        public string name;
    }
}
