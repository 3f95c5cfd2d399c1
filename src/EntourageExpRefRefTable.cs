/*
 * Declares EntourageExpRef, pairing level with exp, and a table asset holding those rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class EntourageExpRef
{
	public int level;
	public int exp;
}
public class EntourageExpRefTable : AssetTable
{
    public List<EntourageExpRef> infoList = new List<EntourageExpRef>();
}
