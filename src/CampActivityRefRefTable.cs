/*
 * Declares the CampActivityRef row, one campName string and five integers, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CampActivityRef
{
	public int id;
	public string campName;
	public int campId;
	public int type;
	public int npcId;
	public int sysId;
}
public class CampActivityRefTable : AssetTable
{
    public List<CampActivityRef> infoList = new List<CampActivityRef>();
}
