namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the world map spots the player may fly to.
    /// </summary>
    public class pt_req_large_map_c903
    {
    }
}
