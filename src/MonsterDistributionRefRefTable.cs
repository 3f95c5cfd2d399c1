using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class MonsterDistributionRef
{
	public int id;
	/// <summary>
	/// Times of day the monster refreshes, such as "12:00".
	/// </summary>
	public List<string> refreshTime = new List<string>();
}
public class MonsterDistributionRefTable : AssetTable
{
    public List<MonsterDistributionRef> infoList = new List<MonsterDistributionRef>();
}
