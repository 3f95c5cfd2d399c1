using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class StoreRef
{
	/// <summary>
	/// The mall type (MallType).
	/// </summary>
	public int id;
	public string name;
	/// <summary>
	/// VIP level the mall asks for.
	/// </summary>
	public int authorityLevel;
	/// <summary>
	/// Item id of the mall's main currency.
	/// </summary>
	public int mianRes;
	/// <summary>
	/// 0 first: selling; otherwise the four numbers of the pause text.
	/// </summary>
	public List<int> offTimeList;
	/// <summary>
	/// Mall-wide discount, 100 for none; price = costNum * discountRate * discountLimit / 10000.
	/// </summary>
	public int discountLimit;
	/// <summary>
	/// Diamonds a refresh costs; a mall with a cost also refreshes itself each day at 0:00.
	/// </summary>
	public int refrshCost;
	public int refreshCostType;
}
public class StoreRefTable : AssetTable
{
    public List<StoreRef> infoList = new List<StoreRef>();
}
