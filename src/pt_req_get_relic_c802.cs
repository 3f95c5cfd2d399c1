namespace st.net.NetBase
{
    /// <summary>
    /// Asks to claim a relic with its fragments.
    /// </summary>
    public class pt_req_get_relic_c802
    {
        public uint id;
    }
}
