/*
 * Declares DiamondExpRef, keyed by diamondLv with a float propGrow, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DiamondExpRef
{
	public int diamondLv;
	public int needExp;
	public float propGrow;
}
public class DiamondExpRefTable : AssetTable
{
    public List<DiamondExpRef> infoList = new List<DiamondExpRef>();
}
