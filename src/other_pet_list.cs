namespace st.net.NetBase
{
    /// <summary>
    /// One pet of a viewed player.
    /// </summary>
    public class other_pet_list
    {
    }
}
