using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class RelicRef
{
	public int id;
	public string name;
	public string relicPic;
	public string relicIcon;
	/// <summary>
	/// Fragments that claim the relic.
	/// </summary>
	public int needNum;
	public int maxLev;
	/// <summary>
	/// Fragments for the next level.
	/// </summary>
	public int upNeedNum;
	public List<RelicProp> propList = new List<RelicProp>();
	/// <summary>
	/// The bonus of the relic, growing with the rubbish sword's level.
	/// </summary>
	public List<RelicProp> actProp = new List<RelicProp>();
}

/// <summary>
/// One stat of a relic: its value at level 1 and its growth a level.
/// </summary>
[System.Serializable]
public class RelicProp
{
	public ActorPropertyTag tag;
	public int baseValue;
	public int growsValue;
}

public class RelicRefTable : AssetTable
{
    public List<RelicRef> infoList = new List<RelicRef>();
}
