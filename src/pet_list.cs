namespace st.net.NetBase
{
    /// <summary>
    /// A pet out in the scene: its owner, its config id and its own instance id.
    /// </summary>
    public class pet_list
    {
        public ulong uid;
        public uint pet_type;
        public ulong pet_id;
    }
}
