/*
 * Declares BuyGoldRef, three integers per row, and a table asset storing the rows in order.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BuyGoldRef
{
	public int id;
	public int diamondCost;
	public int goldReward;
}
public class BuyGoldRefTable : AssetTable
{
    public List<BuyGoldRef> infoList = new List<BuyGoldRef>();
}
