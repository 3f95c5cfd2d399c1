namespace st.net.NetBase
{
    /// <summary>
    /// A friend: name and whether the friend is online.
    /// </summary>
    public class friend_des
    {
        public string name;
        public bool online;
    }
}
