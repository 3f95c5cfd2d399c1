/*
 * Declares the ActivitiesRef row and a table asset listing such rows. Unlike the string times in
 * ActivereMinderRef and DartRef, openTime and endTime here are integers, and typeList starts as an
 * empty list.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ActivitiesRef
{
	public int id;
	public int actRewards;
	public int actTimes;
	public string actText;
	public string name;
	public int type;
	public int pathfindNPC;
	public int openTime;
	public int endTime;
	public int openLv;
	public int camp;
	public int sysIdOne;
	public int sysIdTwo;
	public int functionType;
	public string icon;
	public string productName;
	public int indexId;
	public List<int> typeList = new List<int>();
}
public class ActivitiesRefTable : AssetTable
{
    public List<ActivitiesRef> infoList = new List<ActivitiesRef>();
}
