/// <summary>
/// An item (equipment, currency or goods) as the game shows it, read from its EquipmentRef row.
/// </summary>
public class EquipmentInfo
{
    /// <summary>
    /// Indexed by Quality, which must be 0 to 5. Qualities 0 and 1 both give white, and quality 0
    /// has an empty name in qualityNames.
    /// </summary>
    protected static readonly string[] qualityColors = { "[ffffff]", "[ffffff]", "[00ff00]", "[00b4ff]", "[ff00ff]", "[ff9600]" };
    protected static readonly string[] qualityNames = { "", "白色", "绿色", "蓝色", "紫色", "橙色" };
    /// <summary>
    /// Indexed by the numeric value of EquipmentFamily, so the enum's order must match this array.
    /// A value above 18 makes FamilyName throw IndexOutOfRangeException.
    /// </summary>
    protected static readonly string[] familyNames = { "武器", "防具", "饰品", "时装", "宠物", "药品", "消耗品", "普通", "材料", "任务", "宝石", "坐骑", "坐骑食物", "改名", "随从", "召唤", "名片", "公会召集", "阵营召集" };

    protected EquipmentRef equipRef;
    protected int count;
    protected EquipmentBelongTo belongTo;

    /// <summary>
    /// Builds a single item, with the count defaulting to 1.
    /// </summary>
    public EquipmentInfo(int id, EquipmentBelongTo _belongTo)
        : this(id, 1, _belongTo)
    {
    }

    public EquipmentInfo(int id, int num, EquipmentBelongTo _belongTo)
    {
        equipRef = ConfigMng.Instance.GetEquipmentRef(id);
        // An unknown id logs an error and builds an empty row that holds only the id, with empty
        // strings for name, icon and description, so the text getters never return null for it.
        if (equipRef == null)
        {
            UnityEngine.Debug.LogError("EquipmentInfo: no item " + id);
            equipRef = new EquipmentRef();
            equipRef.id = id;
            equipRef.name = string.Empty;
            equipRef.item_res = string.Empty;
            equipRef.des = string.Empty;
        }
        count = num;
        belongTo = _belongTo;
    }

    public int EID { get { return equipRef.id; } }
    public int StackCurCount { get { return count; } set { count = value; } }
    /// <summary>
    /// A max_stack of 0 or less is read as 1, so StackMaxCount never goes below 1.
    /// </summary>
    public int StackMaxCount { get { return equipRef.max_stack > 0 ? equipRef.max_stack : 1; } }
    public EquipmentBelongTo BelongTo { get { return belongTo; } }
    public string ItemName { get { return equipRef.name; } }
    public string IconName { get { return equipRef.item_res; } }
    public string Description { get { return equipRef.des; } }
    public int NeedProf { get { return equipRef.req_prof; } }
    public EquipmentFamily Family { get { return equipRef.family; } }
    public string FamilyName { get { return familyNames[(int)equipRef.family]; } }
    public int Quality { get { return equipRef.quality; } }
    public string QualityName { get { return qualityNames[Quality]; } }
    public string ItemStrColor { get { return qualityColors[Quality]; } }
    public EquipSlot Slot { get { return equipRef.slot; } }
    public int SuitID { get { return equipRef.suit_id; } }
}
