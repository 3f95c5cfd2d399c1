namespace st.net.NetBase
{
    /// <summary>
    /// Flies the player to the scene of a world map spot (BigMapRef id).
    /// </summary>
    public class pt_req_fly_map_c904
    {
        public int map_id;
    }
}
