using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The main player's pets from the server, feeding them and unlocking them.
/// </summary>
public class PetMng
{
    protected List<PetInfo> petList = new List<PetInfo>();

    /// <summary>
    /// The main player's pets, locked ones too.
    /// </summary>
    public List<PetInfo> PetList { get { return petList; } }

    /// <summary>
    /// A pet changed on the server (fed or unlocked).
    /// </summary>
    public event Action<PetInfo> OnBackCallImpro;

    public PetMng()
    {
        GameCenter.netClient.Register<pt_pet_info_list_d701>(S2C_PetList);
        GameCenter.netClient.Register<pt_pet_info_d702>(S2C_PetInfo);
    }

    /// <summary>
    /// Whether the bag holds any pet food.
    /// </summary>
    public bool HaveFood
    {
        get
        {
            foreach (PetGorwItemRef food in ConfigMng.Instance.GetPetMetrisRefTable().Values)
            {
                if (GameCenter.inventoryMng.GetNumberByID(food.itemId) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public void C2S_UseToGetPet(int itemId)
    {
        pt_req_use_pet_item_c703 msg = new pt_req_use_pet_item_c703();
        msg.item_id = (uint)itemId;
        GameCenter.netClient.Send(msg);
    }

    public void C2S_UsingMetiers(int prof, int itemRefId)
    {
        pt_req_pet_feed_c702 msg = new pt_req_pet_feed_c702();
        msg.pet_type = (uint)prof;
        msg.food_id = (uint)itemRefId;
        GameCenter.netClient.Send(msg);
    }

    protected void S2C_PetList(pt_pet_info_list_d701 pt)
    {
        petList.Clear();
        foreach (pet_info info in pt.pets)
        {
            petList.Add(new PetInfo(new PetMngData(info)));
        }
    }

    /// <summary>
    /// The pet's PetInfo takes the new data, so whoever holds it sees the change.
    /// </summary>
    protected void S2C_PetInfo(pt_pet_info_d702 pt)
    {
        PetInfo info = petList.Find(x => x.Prof == (int)pt.pet.config_id);
        if (info == null)
        {
            info = new PetInfo(new PetMngData(pt.pet));
            petList.Add(info);
        }
        else
        {
            info.Updata(new PetMngData(pt.pet));
        }
        if (OnBackCallImpro != null)
        {
            OnBackCallImpro(info);
        }
    }
}
