namespace st.net.NetBase
{
    /// <summary>
    /// A field boss's state: monster id and 1 alive, 0 killed.
    /// </summary>
    public class boss_state_des
    {
        public uint boss_id;
        public uint state;
    }
}
