using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The main player's pets, sent on connect with the main player's data.
    /// </summary>
    public class pt_pet_info_list_d701
    {
        public List<pet_info> pets = new List<pet_info>();
    }
}
