namespace st.net.NetBase
{
    /// <summary>
    /// One of the main player's pets changed (fed or unlocked).
    /// </summary>
    public class pt_pet_info_d702
    {
        public pet_info pet;
    }
}
