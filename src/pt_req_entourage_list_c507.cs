namespace st.net.NetBase
{
    /// <summary>
    /// Asks for the entourages (EntourageActionType of the request).
    /// </summary>
    public class pt_req_entourage_list_c507
    {
        public uint type;
    }
}
