/*
 * Declares the BossDekaronRef row, whose propList nests serializable MonsterIDGroup pairs of
 * bossID and level, and a table asset storing the rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BossDekaronRef
{
	public int id;
	public int needitem;
	public int npcID;
	public int cd;
	public string name;
	public string icon;
	public List<MonsterIDGroup> propList = new List<MonsterIDGroup>();
}

[System.Serializable]
public class MonsterIDGroup
{
	public int bossID;
	public int level;
}

public class BossDekaronRefTable : AssetTable
{
    public List<BossDekaronRef> infoList = new List<BossDekaronRef>();
}
