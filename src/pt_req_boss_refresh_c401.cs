namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the state of every field boss and the bosses the player screened.
    /// </summary>
    public class pt_req_boss_refresh_c401
    {
    }
}
