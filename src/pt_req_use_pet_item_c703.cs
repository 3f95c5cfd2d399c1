namespace st.net.NetBase
{
    /// <summary>
    /// Uses a pet's item from the bag to unlock that pet.
    /// </summary>
    public class pt_req_use_pet_item_c703
    {
        public uint item_id;
    }
}
