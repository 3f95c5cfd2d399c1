/*
 * Plain data record for one pet, built from three different server messages. Each message fills
 * its own subset of fields and leaves the rest at their defaults, with pet_info values narrowed to
 * int.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class PetMngData : ActorData
{
    public bool isActive = false;

    public bool isUsing = false;

    public bool hasChange = false;

    public int limitTime = 0;

    public ulong ownerInstanceID;

    public int prop1 = 0;
    public int value1 = 0;

    public int prop2 = 0;
    public int value2 = 0;

    public int prop3 = 0;
    public int value3 = 0;

    public int prop4 = 0;
    public int value4 = 0;

    public int fighting = 0;

    //对方宠物数据
    public int opcActID;

    public List<other_pet_list> opcPetList = new List<other_pet_list>();

    public List<pet_property_list> opcPetPropList = new List<pet_property_list>();

    public PetMngData()
    {
    }

    public PetMngData(pet_info pet_info)
    {
        prof = (int)pet_info.config_id;
        // State 1 means active and state 2 means in use, so at most one flag is set. State 2 gives
        // isActive false and isUsing true, and any other state leaves both false.
        isActive = pet_info.state == 1;
        isUsing = pet_info.state == 2;
        limitTime = (int)pet_info.time_len;
        hasChange = true;

        //以前没有ownerInstanceID信息
        ownerInstanceID = GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID;

        prop1 = (int)pet_info.prop1;
        prop2 = (int)pet_info.prop2;
        prop3 = (int)pet_info.prop3;
        prop4 = (int)pet_info.prop4;

        value1 = (int)pet_info.value1;
        value2 = (int)pet_info.value2;
        value3 = (int)pet_info.value3;
        value4 = (int)pet_info.value4;

        fighting = (int)pet_info.fighting;

    }
    /// <summary>
    /// A pet from this message is taken as both active and in use, owned by the uid the message
    /// carries.
    /// </summary>
    public PetMngData(pet_list _info){
         prof = (int)_info.pet_type;
        isActive = true;
        isUsing = true;
        hasChange = true;
         ownerInstanceID = _info.uid;
        serverInstanceID=_info.pet_id;
    }

    /// <summary>
    /// Fills only the opponent fields, adding each element of the message's lists to this record's
    /// lists.
    /// </summary>
    public PetMngData(pt_usr_info_pet_d177 _info)
    {
        opcActID = (int)_info.use_pet;
        for (int i = 0; i < _info.other_pet_list.Count; i++)
        {
            opcPetList.Add(_info.other_pet_list[i]);
        }
        for (int i = 0; i < _info.pet_property_list.Count; i++)
        {
            opcPetPropList.Add(_info.pet_property_list[i]);
        }
    }
}
