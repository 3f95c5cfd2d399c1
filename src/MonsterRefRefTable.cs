/*
 * Defines a monster config row (id, name, resource) and the asset table that lists such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class MonsterRef
{
	public int id;
	public string name;
	public string res;
}
public class MonsterRefTable : AssetTable
{
    public List<MonsterRef> infoList = new List<MonsterRef>();
}
