/*
 * Wraps one pet's PetMngData, held in the inherited data field, and exposes its server values
 * together with values from the pet's config row. Server-backed getters read serverData.
 * Config-backed getters go through PetRefData, which refetches the row whenever the pet's prof no
 * longer matches the cached one; when there is no row they fall back to fixed defaults. The first
 * two constructors also run ProcessServerData to place the pet's model pieces, while the third
 * constructor and Updata only store the data.
 */
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class PetInfo : ActorInfo
{


    /// <summary>
    /// Cache behind PetRefData, which is the only getter that reads it.
    /// </summary>
    protected PetRef petRefData;

    /// <summary>
    /// Single list instance reused by BuffDesList.
    /// </summary>
    protected List<string> buffDesList = new List<string>();

    public PetInfo(PetMngData _data)
    {
        serverData = _data;
        ProcessServerData(serverData);
    }

    /// <summary>
    /// Builds a preview pet from a config row alone. An empty PetMngData gets prof set to the row
    /// id, so PetRefData keeps the passed row instead of refetching.
    /// </summary>
    public PetInfo(PetRef _refData)
    {
        petRefData = _refData;
        serverData = new PetMngData();
        serverData.prof = _refData.id;
        ProcessServerData(serverData);
    }

    /// <summary>
    /// Stores the data only. Unlike the other constructors it does not run ProcessServerData, so no
    /// model pieces are placed.
    /// </summary>
    public PetInfo(PetMngData _data, int _id)
    {
        serverData = _data;
    }

    /// <summary>
    /// The as-cast yields null when data holds another type, and the guarded getters then return 0.
    /// </summary>
    protected PetMngData serverData
    {
        get { return data as PetMngData; }
        set { data = value; }
    }

    /// <summary>
    /// Replaces the whole data object without re-running ProcessServerData. A changed prof makes
    /// PetRefData fetch the new row on its next read.
    /// </summary>
    public void Updata(PetMngData _data)
    {
        serverData = _data;
    }
    /// <summary>
    /// Copies only the three opponent fields into the current data and keeps everything else. The
    /// lists are shared by reference with _actorData.
    /// </summary>
    public void UpdateOpcPet(PetMngData _actorData) {
        serverData.opcActID = _actorData.opcActID;
        serverData.opcPetList = _actorData.opcPetList;
        serverData.opcPetPropList = _actorData.opcPetPropList;
    }

    /// <summary>
    /// Puts each model piece from the config, if it has a row, into DefaultDictionary by slot. The
    /// equips list passed on stays empty.
    /// </summary>
    protected override void ProcessServerData(ActorData _data)
    {
        List<EquipmentInfo> equips = new List<EquipmentInfo>();

        for (int i = 0; PetRefData != null && i < PetRefData.petModelList.Count; i++)
        {
            EquipmentInfo equipment = new EquipmentInfo(PetRefData.petModelList[i], EquipmentBelongTo.PREVIEW);
            // A later model piece with the same slot replaces an earlier one.
            DefaultDictionary[equipment.Slot] = equipment;
        }

        UpadateEquipments(equips);
    }
    /// <summary>
    /// 宠物配置表数据
    /// </summary>
    public PetRef PetRefData
    {
        get
        {
            // Example: a cached row with id 3 while serverData.prof is now 5 triggers a fetch of
            // row 5. If the config has no row, the result is null and the fetch repeats on every
            // read.
            if (petRefData == null || petRefData.id != serverData.prof)
            {
                petRefData = ConfigMng.Instance.GetPetRef(serverData.prof);
                return petRefData;
            }
            else
                return petRefData;
        }
    }

    /// <summary>
    /// 属性1
    /// </summary>
    public int PROP1
    {
        get
        {
            return serverData == null ? 0 : serverData.prop1;
        }
    }
    /// <summary>
    /// 属性1经验值
    /// </summary>
    public int VALUE1
    {
        get
        {
            return serverData == null ? 0 : serverData.value1;
        }
    }

    /// <summary>
    /// 属性2
    /// </summary>
    public int PROP2
    {
        get
        {
            return serverData == null ? 0 : serverData.prop2;
        }
    }

    /// <summary>
    /// 属性2经验值
    /// </summary>
    public int VALUE2
    {
        get
        {
            return serverData == null ? 0 : serverData.value2;
        }
    }

    /// <summary>
    /// 属性3
    /// </summary>
    public int PROP3
    {
        get
        {
            return serverData == null ? 0 : serverData.prop3;
        }
    }
    /// <summary>
    /// 属性3经验值
    /// </summary>
    public int VALUE3
    {
        get
        {
            return serverData == null ? 0 : serverData.value3;
        }
    }

    /// <summary>
    /// 属性4
    /// </summary>
    public int PROP4
    {
        get
        {
            return serverData == null ? 0 : serverData.prop4;
        }
    }

    /// <summary>
    /// 属性4经验值
    /// </summary>
    public int VALUE4
    {
        get
        {
            return serverData == null ? 0 : serverData.value4;
        }
    }

    /// <summary>
    /// 战力
    /// </summary>
    public int Fighting
    {
        get
        {
            return serverData == null ? 0 : serverData.fighting;
        }
    }

    public bool IsFull
    {
        get
        {
            // True as soon as any one of the four values reaches its maximum, for example VALUE1
            // at max with the rest below. The growth window differs: it needs all four capped
            // before it shows its max tip.
            return !((VALUE1 < ConfigMng.Instance.GetPetThingsRef(Prof).maxvalOne) &&
                (VALUE2 < ConfigMng.Instance.GetPetThingsRef(Prof).maxvalTwo) &&
                (VALUE3 < ConfigMng.Instance.GetPetThingsRef(Prof).maxvalThree) &&
                (VALUE4 < ConfigMng.Instance.GetPetThingsRef(Prof).maxvalFour));
        }
    }

    /// <summary>
    /// 宠物对应的道具表ID
    /// </summary>
    public int ItemID
    {
        get
        {
            return PetRefData == null ? 0 : PetRefData.petItemId;
        }
    }

    /// <summary>
    /// 拥有者的身份id
    /// </summary>
    public ulong OwnerInstanceID
    {
        get
        {
            return serverData == null ? 0 : serverData.ownerInstanceID;
        }
    }

    /// <summary>
    /// 宠物名字
    /// </summary>
    public string Name
    {
        get
        {
            return PetRefData == null ? string.Empty : PetRefData.petName;
        }
    }

    /// <summary>
    /// buff描述
    /// </summary>
    public List<string> BuffDesList
    {
        get
        {
            // The same list instance is returned on every read and cleared first, so a list
            // obtained earlier changes when the property is read again.
            buffDesList.Clear();
            if (PetRefData != null)
            {
                buffDesList.Add(PetRefData.buffOneDes);
                buffDesList.Add(PetRefData.buffTwoDes);
            }
            return buffDesList;
        }
    }

    /// <summary>
    /// 宠物描述
    /// </summary>
    public string PetDes
    {
        get
        {
            return PetRefData == null ? string.Empty : PetRefData.petDes;
        }
    }


    /// <summary>
    /// 限时
    /// </summary>
    public int LimitTime
    {
        get
        {
            // Gives 0 when the config row is missing, even if the server sent a limit.
            return PetRefData == null ? 0 : serverData.limitTime;
        }
    }

    /// <summary>
    /// 是否激活
    /// </summary>
    public bool IsActive
    {
        get
        {
            return serverData.isActive;
        }
    }

    /// <summary>
    /// 是否正在使用
    /// </summary>
    public bool IsUsing
    {
        get
        {
            return serverData.isUsing;
        }
    }

    /// <summary>
    /// 是否有变化
    /// </summary>
    public bool HasChange
    {
        get
        {
            return serverData.hasChange;
        }
    }

    /// <summary>
    /// 静态速度
    /// </summary>
    public float StaticSpeed
    {
        get
        {
            return PetRefData == null ? 0 : PetRefData.baseMoveSpd;
        }
    }

    /// <summary>
    /// 资源
    /// </summary>
    public string Assetname
    {
        get
        {
            return PetRefData == null ? string.Empty : PetRefData.petBone;
        }
    }

    /// <summary>
    ///  随机待机动作
    /// </summary>
    public string RandomIdleName
    {
        get
        {
            return PetRefData == null ? string.Empty : PetRefData.funAction;
        }
    }

    /// <summary>
    /// 跟随玩家的距离
    /// </summary>
    public float FlowDistance
    {
        get
        {
            // When the pet has no config row, the config-backed distances and times fall back to
            // fixed defaults: 5 here, 15 for pickup distance and 5 for idle time.
            return PetRefData == null ? 5 : PetRefData.followRange;
        }
    }

    /// <summary>
    /// 可以拾取物品的距离
    /// </summary>
    public float PickUpDistance
    {
        get
        {
            return PetRefData == null ? 15 : PetRefData.collectRange;
        }
    }

    /// <summary>
    /// 随机待机动作时间
    /// </summary>
    public float RandomIdleTime
    {
        get
        {
            return PetRefData == null ? 5 : PetRefData.idleTimes;
        }
    }

    /// <summary>
    /// 模型动作的移动基础速度
    /// </summary>
    public override float AnimationMoveSpeedBase
    {
        get
        {
            // Falls back to the ActorInfo value when no config row exists.
            return PetRefData == null ? base.AnimationMoveSpeedBase : PetRefData.paceSpeed;
        }
    }

    /// <summary>
    /// 宠物预览位置
    /// </summary>
    public Vector3 PreviewPosition
    {
        get
        {
            if (PetRefData != null)
            {
                return PetRefData.previewPostion;
            }
            return Vector3.zero;
        }
    }

    /// <summary>
    /// 宠物预览缩放
    /// </summary>
    public float PreviewScale
    {
        get
        {
            if (PetRefData != null)
            {
                return PetRefData.previewScale;
            }
            // No config row means an unscaled preview.
            return 1;
        }
    }

    /// <summary>
    /// 宠物预览旋转
    /// </summary>
    public Vector3 PreviewRotation
    {
        get
        {
            if (PetRefData != null)
            {
                return PetRefData.previewRotation;
            }
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 对方正在使用的宠物
    /// </summary>
    public int OpcActID {
        get {
            return serverData.opcActID;
        }
    }
    /// <summary>
    /// 对方宠物类表
    /// </summary>
    public List<other_pet_list> OpcPetList {
        get {
            return serverData.opcPetList;
        }
    }
    /// <summary>
    /// 学到的宠物属性表
    /// </summary>
    public List<pet_property_list> OpcPetPropList {
        get {
            return serverData.opcPetPropList;
        }
    }
}
