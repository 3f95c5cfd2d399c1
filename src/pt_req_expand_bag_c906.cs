namespace st.net.NetBase
{
    /// <summary>
    /// Adds cells to the bag.
    /// </summary>
    public class pt_req_expand_bag_c906
    {
    }
}
