/*
 * Declares the AchieveLevelRef row, whose achieveProp entries use EntourageProp from the entourage
 * file, and a table asset listing the rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class AchieveLevelRef
{
	public int level;
	public string achieveLevelName;
	public string achieveIcon;
	public int achievePoint;
	public List<EntourageProp> achieveProp = new List<EntourageProp>();
}

public class AchieveLevelRefTable : AssetTable
{
    public List<AchieveLevelRef> infoList = new List<AchieveLevelRef>();
}
