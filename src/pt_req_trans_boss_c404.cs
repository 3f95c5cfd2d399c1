namespace st.net.NetBase
{
    /// <summary>
    /// Asks to be teleported to a field boss's scene.
    /// </summary>
    public class pt_req_trans_boss_c404
    {
        public uint boss_id;
    }
}
