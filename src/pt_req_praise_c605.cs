namespace st.net.NetBase
{
    /// <summary>
    /// Asks to praise the player of that name.
    /// </summary>
    public class pt_req_praise_c605
    {
        public string name;
    }
}
