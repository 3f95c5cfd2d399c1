/*
 * Declares the CampRef row, keyed by campId with four strings, and a table asset listing such
 * rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CampRef
{
	public int campId;
	public int campBuffId;
	public string campName;
	public string campDes;
	public string campBigIcon;
	public string campSmallIcon;
}
public class CampRefTable : AssetTable
{
    public List<CampRef> infoList = new List<CampRef>();
}
