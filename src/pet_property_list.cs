namespace st.net.NetBase
{
    /// <summary>
    /// One pet property a viewed player has learnt.
    /// </summary>
    public class pet_property_list
    {
    }
}
