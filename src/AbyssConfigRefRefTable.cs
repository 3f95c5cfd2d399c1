/*
 * Declares the serializable AbyssConfigRef row and a table asset holding those rows; its
 * droplistShow list starts empty rather than null.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AbyssConfigRef
{
	public int id;
	public int sceneid;
	public string name;
	public string monlv;
	public string map;
	public string icon;
	public int explv;
	public List<int> droplistShow = new List<int>();
}
public class AbyssConfigRefTable : AssetTable
{
    public List<AbyssConfigRef> infoList = new List<AbyssConfigRef>();
}
