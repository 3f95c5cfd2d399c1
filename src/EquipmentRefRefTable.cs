using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EquipmentRef
{
	public int id;
	public string name;
	public string item_res;
	public string des;
	/// <summary>
	/// 0: any profession.
	/// </summary>
	public int req_prof;
	public EquipmentFamily family;
	/// <summary>
	/// 1 white, 2 green, 3 blue, 4 purple, 5 orange.
	/// </summary>
	public int quality;
	public int max_stack;
	public EquipSlot slot;
	public int suit_id;
}
public class EquipmentRefTable : AssetTable
{
    public List<EquipmentRef> infoList = new List<EquipmentRef>();
}
