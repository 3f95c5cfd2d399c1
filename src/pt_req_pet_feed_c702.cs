namespace st.net.NetBase
{
    /// <summary>
    /// Feeds a pet (its config id) one of a food (PetGorwItemRef id).
    /// </summary>
    public class pt_req_pet_feed_c702
    {
        public uint pet_type;
        public uint food_id;
    }
}
