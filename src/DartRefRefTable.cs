/*
 * Declares the DartRef row, with two pairs of string open and end times and two integer lists,
 * plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DartRef
{
	public int id;
	public string activitieName;
	public string opentime;
	public string endtime;
	public string twoOpentime;
	public string twoEndtime;
	public int camp;
	public int times;
	public int type;
	public int npcId;
	public List<int> uesTruckId = new List<int>();
	public List<int> killtruckId = new List<int>();

	/// <summary>
	/// Initializers run first, so both lists exist after this empty body.
	/// </summary>
	public DartRef()
	{
	}
}
public class DartRefTable : AssetTable
{
    public List<DartRef> infoList = new List<DartRef>();
}
