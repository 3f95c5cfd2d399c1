/*
 * Declares the BattleFieldRef row and its table asset. The row uses two enums, BattleFieldType and
 * BattleOpenDays, keeps startTimes and endTimes as strings while openTime is an integer, and holds
 * allrewardList beside single winReward and loseReward integers.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BattleFieldRef
{
	public int id;
	public string battleName;
	public int text;
	public BattleFieldType battleType;
	public int playerNum;
	public int times;
	public int openType;
	public int openTime;
	public int warScence;
	public List<int> allrewardList = new List<int>();
	public int winReward;
	public int loseReward;
	public int wartype;
	public int level;
	public BattleOpenDays battleOpenDays;
	public string startTimes;
	public string endTimes;
	public int cycle;
	public int continued;
}
public class BattleFieldRefTable : AssetTable
{
    public List<BattleFieldRef> infoList = new List<BattleFieldRef>();
}
