namespace st.net.NetBase
{
    /// <summary>
    /// Asks to screen a field boss (its notices no longer shown).
    /// </summary>
    public class pt_req_screen_boss_c402
    {
        public uint boss_id;
    }
}
