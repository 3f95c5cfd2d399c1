namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the hero killer's monsters and progress.
    /// </summary>
    public class pt_req_hero_killer_c505
    {
    }
}
