/*
 * Declares the DungeonGroupRef row of two strings and six integers, and a table asset listing
 * those rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DungeonGroupRef
{
	public int id;
	public string name;
	public string icon;
	public int normalLev;
	public int hardLev;
	public int heroLev;
	public int freeTimes;
	public int light;
}
public class DungeonGroupRefTable : AssetTable
{
    public List<DungeonGroupRef> infoList = new List<DungeonGroupRef>();
}
