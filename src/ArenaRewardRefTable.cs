/*
 * Declares the ArenaRewardRef row, all integers except the float rankReward, and a table asset
 * that holds those rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ArenaRewardRef
{
	public int id;
	public int rankLeveEleven;
	public int rankLeveTwelve;
	public float rankReward;
	public int dailyReward;
	public int weekReward;
}
public class ArenaRewardRefTable : AssetTable
{
    public List<ArenaRewardRef> infoList = new List<ArenaRewardRef>();
}
