using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// A viewed player's pets: the one in use, the pets and the learnt pet properties.
    /// </summary>
    public class pt_usr_info_pet_d177
    {
        public uint use_pet;
        public List<other_pet_list> other_pet_list = new List<other_pet_list>();
        public List<pet_property_list> pet_property_list = new List<pet_property_list>();
    }
}
