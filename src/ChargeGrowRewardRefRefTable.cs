/*
 * Declares the ChargeGrowRewardRef row, shaped like ChargeLoginRedRewardRef but with level where
 * that has day, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ChargeGrowRewardRef
{
	public int id;
	public int preId;
	public int nextId;
	public int level;
	public string des;
	public int dropContentId;
}
public class ChargeGrowRewardRefTable : AssetTable
{
    public List<ChargeGrowRewardRef> infoList = new List<ChargeGrowRewardRef>();
}
