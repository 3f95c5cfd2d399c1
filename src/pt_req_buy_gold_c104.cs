namespace st.net.NetBase
{
    /// <summary>
    /// Asks to trade diamonds for gold at the price of the next purchase.
    /// </summary>
    public class pt_req_buy_gold_c104
    {
    }
}
