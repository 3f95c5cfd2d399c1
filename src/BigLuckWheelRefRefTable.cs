/*
 * Declares the BigLuckWheelRef row, whose itemNum is a float, and a table asset holding such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BigLuckWheelRef
{
	public int id;
	public int wheelType;
	public int item;
	public float itemNum;
	public int rate;
}
public class BigLuckWheelRefTable : AssetTable
{
    public List<BigLuckWheelRef> infoList = new List<BigLuckWheelRef>();
}
