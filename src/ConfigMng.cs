using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Loads each config table on first use from Resources/Config/&lt;table class&gt;.json (shaped like the
/// table: {"infoList":[...]}) and answers lookups by key.
/// </summary>
public class ConfigMng
{
    private static ConfigMng instance;
    public static ConfigMng Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ConfigMng();
            }
            return instance;
        }
    }

    protected Dictionary<Type, AssetTable> tableDic = new Dictionary<Type, AssetTable>();
    protected Dictionary<Type, object> refDic = new Dictionary<Type, object>();

    static ConfigMng()
    {
        RegisterImporters();
    }

    /// <summary>
    /// JSON numbers come as int, long or double; the tables and protocol classes also use uint,
    /// ulong and float.
    /// </summary>
    public static void RegisterImporters()
    {
        JsonMapper.RegisterImporter<int, uint>(v => (uint)v);
        JsonMapper.RegisterImporter<int, ulong>(v => (ulong)v);
        JsonMapper.RegisterImporter<long, ulong>(v => (ulong)v);
        JsonMapper.RegisterImporter<int, long>(v => (long)v);
        JsonMapper.RegisterImporter<int, float>(v => (float)v);
        JsonMapper.RegisterImporter<double, float>(v => (float)v);
    }

    public T LoadTable<T>() where T : AssetTable
    {
        AssetTable table;
        if (!tableDic.TryGetValue(typeof(T), out table))
        {
            TextAsset asset = Resources.Load("Config/" + typeof(T).Name) as TextAsset;
            if (asset == null)
            {
                Debug.LogError("ConfigMng: no table " + typeof(T).Name);
                table = ScriptableObject.CreateInstance<T>();
            }
            else
            {
                table = JsonMapper.ToObject<T>(asset.text);
            }
            tableDic[typeof(T)] = table;
        }
        return (T)table;
    }

    /// <summary>
    /// The row of that key, from a dictionary built once per row type.
    /// </summary>
    protected T GetRef<T>(List<T> infoList, Func<T, int> key, int id) where T : class
    {
        object dic;
        if (!refDic.TryGetValue(typeof(T), out dic))
        {
            Dictionary<int, T> rows = new Dictionary<int, T>();
            foreach (T row in infoList)
            {
                rows[key(row)] = row;
            }
            dic = rows;
            refDic[typeof(T)] = dic;
        }
        T info;
        ((Dictionary<int, T>)dic).TryGetValue(id, out info);
        return info;
    }

    /// <summary>
    /// The rows by key, in the table's order.
    /// </summary>
    protected FDictionary ToFDictionary<T>(List<T> rows, Func<T, int> key)
    {
        FDictionary dic = new FDictionary();
        foreach (T row in rows)
        {
            dic[key(row)] = row;
        }
        return dic;
    }

    public ClientMsgRef GetClientMsgRef(int id)
    {
        return GetRef(LoadTable<ClientMsgRefTable>().infoList, x => x.id, id);
    }

    public BuyGoldRef GetBuyGoldRef(int id)
    {
        return GetRef(LoadTable<BuyGoldRefTable>().infoList, x => x.id, id);
    }

    public EquipmentRef GetEquipmentRef(int id)
    {
        return GetRef(LoadTable<EquipmentRefTable>().infoList, x => x.id, id);
    }

    public PlayerConfig GetPlayerConfig(int prof)
    {
        return GetRef(LoadTable<PlayerConfigTable>().infoList, x => x.id, prof);
    }

    public AuthorityRef GetAuthority(int post)
    {
        return GetRef(LoadTable<AuthorityRefTable>().infoList, x => x.id, post);
    }

    public RelicRef GetRelicRef(int id)
    {
        return GetRef(LoadTable<RelicRefTable>().infoList, x => x.id, id);
    }

    public string GetAttributeTypeName(ActorPropertyTag tag)
    {
        AttributeTypeRef info = GetRef(LoadTable<AttributeTypeRefTable>().infoList, x => x.id, (int)tag);
        return info == null ? null : info.stats;
    }

    public PetRef GetPetRef(int id)
    {
        return GetRef(LoadTable<PetRefTable>().infoList, x => x.id, id);
    }

    /// <summary>
    /// The growth maximums of a pet, by its config id.
    /// </summary>
    public PetThingsRef GetPetThingsRef(int prof)
    {
        return GetRef(LoadTable<PetThingsRefTable>().infoList, x => x.id, prof);
    }

    public PetThingsRefTable GetPetThingsRefTable()
    {
        return LoadTable<PetThingsRefTable>();
    }

    /// <summary>
    /// The pet foods by id, in the table's order.
    /// </summary>
    public FDictionary GetPetMetrisRefTable()
    {
        return ToFDictionary(LoadTable<PetGorwItemRefTable>().infoList, x => x.id);
    }

    public EquipSuitRef GetEquipSuitRef(int id)
    {
        return GetRef(LoadTable<EquipSuitRefTable>().infoList, x => x.id, id);
    }

    public SkillRuneRef GetSkillRuneRef(int runeId)
    {
        return GetRef(LoadTable<SkillRuneRefTable>().infoList, x => x.id, runeId);
    }

    /// <summary>
    /// The row of that rune's performance at that skill level.
    /// </summary>
    public SkillLvDataRef GetSkillLvDataRef(int performanceID, int lv)
    {
        return LoadTable<SkillLvDataRefTable>().infoList.Find(x => x.performanceID == performanceID && x.lv == lv);
    }

    public StoreRef GetMallRef(int mallType)
    {
        return GetRef(LoadTable<StoreRefTable>().infoList, x => x.id, mallType);
    }

    public StoreCellRef GetStoreCellRef(int configId)
    {
        return GetRef(LoadTable<StoreCellRefTable>().infoList, x => x.id, configId);
    }

    public TextReplaceConfigRef GetTextReplaceConfigRef(int id)
    {
        return GetRef(LoadTable<TextReplaceConfigRefTable>().infoList, x => x.id, id);
    }

    /// <summary>
    /// The field bosses by id, in the table's order.
    /// </summary>
    public FDictionary GetWildBossRefTable()
    {
        return ToFDictionary(LoadTable<BossWildRefTable>().infoList, x => x.id);
    }

    public BossWildRef GetWildBossByBossIDRef(int bossId)
    {
        return GetRef(LoadTable<BossWildRefTable>().infoList, x => x.bossId, bossId);
    }

    public MonsterRef GetMonsterRef(int id)
    {
        return GetRef(LoadTable<MonsterRefTable>().infoList, x => x.id, id);
    }

    public MonsterDistributionRef GetMonsterDistributionRef(int id)
    {
        return GetRef(LoadTable<MonsterDistributionRefTable>().infoList, x => x.id, id);
    }

    /// <summary>
    /// The chapters of that difficulty (0 normal, 1 hero) by id, in the table's order.
    /// </summary>
    public FDictionary GetDungenChapterDiff(int diff)
    {
        return ToFDictionary(LoadTable<DungeonChapterRefTable>().infoList.FindAll(x => (int)x.diff == diff), x => x.id);
    }

    /// <summary>
    /// The first clear-count reward list (ids 100 to 199) or the second (ids 200 and up).
    /// </summary>
    public List<DungenrewardRef> GetDungenreward(bool first)
    {
        return LoadTable<DungenrewardRefTable>().infoList.FindAll(x => (x.id < 200) == first);
    }

    public DungeonGroupRef GetDungeonGroupRef(int id)
    {
        return GetRef(LoadTable<DungeonGroupRefTable>().infoList, x => x.id, id);
    }

    public SysOpenRef GetSysOpenRefBySysID(int sysId)
    {
        return GetRef(LoadTable<SysOpenRefTable>().infoList, x => x.id, sysId);
    }

    public DrawRef GetDrawRef(int id)
    {
        return GetRef(LoadTable<DrawRefTable>().infoList, x => x.id, id);
    }
}
