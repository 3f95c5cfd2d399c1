/*
 * Declares the DailyRewardRef row, keyed by day and with a SevenLoginReward field named pic, plus
 * its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DailyRewardRef
{
	public int day;
	public int dropContentId;
	public string des;
	public string daysTips;
	public string icon;
	public SevenLoginReward pic;
}
public class DailyRewardRefTable : AssetTable
{
    public List<DailyRewardRef> infoList = new List<DailyRewardRef>();
}
