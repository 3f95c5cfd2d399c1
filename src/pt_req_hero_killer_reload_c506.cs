namespace st.net.NetBase
{
    /// <summary>
    /// Spends a reload of the hero killer to start its monsters again.
    /// </summary>
    public class pt_req_hero_killer_reload_c506
    {
    }
}
