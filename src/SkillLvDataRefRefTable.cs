using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class SkillLvDataRef
{
	public int performanceID;
	public int lv;
	/// <summary>
	/// Cooldown in seconds.
	/// </summary>
	public float cd;
}
public class SkillLvDataRefTable : AssetTable
{
    public List<SkillLvDataRef> infoList = new List<SkillLvDataRef>();
}
