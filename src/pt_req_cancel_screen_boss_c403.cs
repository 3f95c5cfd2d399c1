namespace st.net.NetBase
{
    /// <summary>
    /// Asks to stop screening a field boss.
    /// </summary>
    public class pt_req_cancel_screen_boss_c403
    {
        public uint boss_id;
    }
}
