/*
 * Defines a system-open config row (id and system name) and its asset table.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class SysOpenRef
{
	public int id;
	public string sysName;
}
public class SysOpenRefTable : AssetTable
{
    public List<SysOpenRef> infoList = new List<SysOpenRef>();
}
