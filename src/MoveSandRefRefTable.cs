using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class MoveSandRef
{
	/// <summary>
	/// The NPC's id.
	/// </summary>
	public int id;
	public int times;
	public int taskId;
	public int taskStep;
	/// <summary>
	/// Reward items (EquipmentRef ids) and their base amounts, times the tier's quality.
	/// </summary>
	public List<int> itemList = new List<int>();
	public List<int> numList = new List<int>();
	public int qualityOne;
	public int qualityTwo;
	public int qualityThree;
	public int qualityFour;
}
public class MoveSandRefTable : AssetTable
{
    public List<MoveSandRef> infoList = new List<MoveSandRef>();
}
