namespace st.net.NetBase
{
    /// <summary>
    /// A blocked player: name, level and profession.
    /// </summary>
    public class blacklist_des
    {
        public string name;
        public uint lev;
        public uint prof;
    }
}
