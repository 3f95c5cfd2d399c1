namespace st.net.NetBase
{
    /// <summary>
    /// Asks for a mall's cells: code 2007 (MessageCode.MallRefreshList) the current list, 2008
    /// (MallManuelRefresh) a refresh paid in diamonds.
    /// </summary>
    public class pt_req_mall_refresh_c201
    {
        public uint code;
        public uint mall_type;
    }
}
