/*
 * Declares the ActRewardsRef row of five integer fields and a table asset holding those rows in
 * infoList.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ActRewardsRef
{
	public int id;
	public int requireAct;
	public int actRewardItemID;
	public int actRewardItemNum;
	public int type;
}
public class ActRewardsRefTable : AssetTable
{
    public List<ActRewardsRef> infoList = new List<ActRewardsRef>();
}
