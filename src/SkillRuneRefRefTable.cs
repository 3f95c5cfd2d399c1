using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class SkillRuneRef
{
	public int id;
	/// <summary>
	/// Key of the rune's rows in SkillLvDataRef, one per skill level.
	/// </summary>
	public int performanceID;
	public string runeIcon;
}
public class SkillRuneRefTable : AssetTable
{
    public List<SkillRuneRef> infoList = new List<SkillRuneRef>();
}
