/*
 * Declares the DungeonRef row and its table asset. Alongside integers and strings, the row has a
 * DungeonsType enum and a dropListShow list created empty, and spells its group id field
 * dugnengroupID.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DungeonRef
{
	public int id;
	public int dungeonLvl;
	public int dungeonScene;
	public string dungenName;
	public string dungeonDes;
	public int mosterModelID;
	public List<int> dropListShow = new List<int>();
	public int rewardExp;
	public int rewardCoin;
	public DungeonsType dungeonsType;
	public int dugnengroupID;
	public int cost;
	public int front;
	public int first;
	public int firstnum;
}
public class DungeonRefTable : AssetTable
{
    public List<DungeonRef> infoList = new List<DungeonRef>();
}
