/*
 * Declares the ActivereMinderRef row and its table asset; the row mixes integers, strings for
 * opentime and endtime, and an ActiveMinderType enum field.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ActivereMinderRef
{
	public int id;
	public string activeName;
	public string pic;
	public int sysId;
	public int sysIdTwo;
	public int npcId;
	public int npcIdTwo;
	public ActiveMinderType type;
	public string opentime;
	public string endtime;
	public int lv;
}
public class ActivereMinderRefTable : AssetTable
{
    public List<ActivereMinderRef> infoList = new List<ActivereMinderRef>();
}
