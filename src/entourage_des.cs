namespace st.net.NetBase
{
    /// <summary>
    /// An entourage: EntourageRef id and level.
    /// </summary>
    public class entourage_des
    {
        public uint id;
        public uint lev;
    }
}
