/*
 * Declares the four-integer DungenrewardRef row and a table asset listing such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DungenrewardRef
{
	public int id;
	public int time;
	public int itemid;
	public int itemnum;
}
public class DungenrewardRefTable : AssetTable
{
    public List<DungenrewardRef> infoList = new List<DungenrewardRef>();
}
