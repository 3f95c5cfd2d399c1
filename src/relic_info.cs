namespace st.net.NetBase
{
    /// <summary>
    /// One of the player's relics: its id (RelicRef), whether owned, its level and fragments.
    /// </summary>
    public class relic_info
    {
        public uint id;
        public bool has_got;
        public uint lev;
        public uint debris;
    }
}
