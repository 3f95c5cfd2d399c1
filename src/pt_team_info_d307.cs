namespace st.net.NetBase
{
    /// <summary>
    /// Whether the main player is in a team and leads it; sent on connect and after each change.
    /// </summary>
    public class pt_team_info_d307
    {
        public bool in_team;
        public bool is_leader;
    }
}
