/*
 * Declares the DungeonChapter row, named without the Ref suffix, carrying a Diff enum and an
 * idList, plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class DungeonChapter
{
	public int chaper;
	public string name;
	public string icon;
	public int light;
	public int id;
	public Diff diff;
	public List<int> idList = new List<int>();
}
public class DungeonChapterRefTable : AssetTable
{
    public List<DungeonChapter> infoList = new List<DungeonChapter>();
}
