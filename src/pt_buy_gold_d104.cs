namespace st.net.NetBase
{
    /// <summary>
    /// A purchase of gold went through; times is the count of purchases made.
    /// </summary>
    public class pt_buy_gold_d104
    {
        public uint times;
    }
}
