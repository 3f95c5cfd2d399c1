/*
 * Declares the AdventureRef row of ids, strings and an instanceId, plus a table asset keeping
 * these rows in infoList.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AdventureRef
{
	public int id;
	public string name;
	public string pic;
	public int systemId;
	public int systemIdTwo;
	public int function;
	public string opendes;
	public int instanceId;
}
public class AdventureRefTable : AssetTable
{
    public List<AdventureRef> infoList = new List<AdventureRef>();
}
