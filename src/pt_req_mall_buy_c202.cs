namespace st.net.NetBase
{
    /// <summary>
    /// Buys num of a mall's cell.
    /// </summary>
    public class pt_req_mall_buy_c202
    {
        public uint mall_type;
        public uint cell_id;
        public uint num;
    }
}
