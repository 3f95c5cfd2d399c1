/*
 * Declares the four-integer AdventureStoreRef row and a table asset that stores rows of that
 * shape.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AdventureStoreRef
{
	public int id;
	public int itemid;
	public int costnum;
	public int newcostnum;
}
public class AdventureStoreRefTable : AssetTable
{
    public List<AdventureStoreRef> infoList = new List<AdventureStoreRef>();
}
