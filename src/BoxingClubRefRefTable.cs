/*
 * Declares the BoxingClubRef row, a boxName string with six integers, and a table asset listing
 * such rows.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class BoxingClubRef
{
	public int id;
	public string boxName;
	public int boxLevel;
	public int sceneId;
	public int firstReward;
	public int customsReward;
	public int gs;
}
public class BoxingClubRefTable : AssetTable
{
    public List<BoxingClubRef> infoList = new List<BoxingClubRef>();
}
