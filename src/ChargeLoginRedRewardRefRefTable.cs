/*
 * Declares the ChargeLoginRedRewardRef row, shaped like ChargeGrowRewardRef but with day where
 * that has level, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ChargeLoginRedRewardRef
{
	public int id;
	public int preId;
	public int nextId;
	public int day;
	public string des;
	public int dropContentId;
}
public class ChargeLoginRedRewardRefTable : AssetTable
{
    public List<ChargeLoginRedRewardRef> infoList = new List<ChargeLoginRedRewardRef>();
}
