using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class StoreCellRef
{
	public int id;
	/// <summary>
	/// The mall (StoreRef id) the cell belongs to.
	/// </summary>
	public int storeId;
	public int itemId;
	/// <summary>
	/// 0: every profession.
	/// </summary>
	public int prof;
	/// <summary>
	/// Item id of the currency; 5 (bind diamonds) may be paid with diamonds too.
	/// </summary>
	public int costType;
	public int costNum;
	public string costName;
	/// <summary>
	/// 100 for full price.
	/// </summary>
	public int discountRate;
	/// <summary>
	/// 0: unlimited.
	/// </summary>
	public int buyLimits;
	public bool Only;
	public AuthorityType authorityType;
	public int authorityLevel;
}
public class StoreCellRefTable : AssetTable
{
    public List<StoreCellRef> infoList = new List<StoreCellRef>();
}
