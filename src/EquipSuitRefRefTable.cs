using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EquipSuitRef
{
	public int id;
	public string name;
	/// <summary>
	/// Pieces in the whole set.
	/// </summary>
	public int num;
}
public class EquipSuitRefTable : AssetTable
{
    public List<EquipSuitRef> infoList = new List<EquipSuitRef>();
}
