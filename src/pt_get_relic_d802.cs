namespace st.net.NetBase
{
    /// <summary>
    /// A relic claimed: its state now.
    /// </summary>
    public class pt_get_relic_d802
    {
        public relic_info relic = new relic_info();
    }
}
