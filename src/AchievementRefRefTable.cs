/*
 * Declares the AchievementRef row, ten scalar fields with no lists, and AchievementRefTable, a
 * table asset whose infoList holds the rows in order.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AchievementRef
{
	public int id;
	public string name;
	public int type;
	public string targetDes;
	public int targetType;
	public int preAchieve;
	public int targetNum;
	public int rewardItem;
	public int rewardNum;
	public int achievePoint;
}
public class AchievementRefTable : AssetTable
{
    public List<AchievementRef> infoList = new List<AchievementRef>();
}
