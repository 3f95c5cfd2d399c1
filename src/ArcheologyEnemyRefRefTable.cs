/*
 * Declares the ArcheologyEnemyRef row and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class ArcheologyEnemyRef
{
	public int id;
	public string enemyName;
	public List<int> enemyGroupList = new List<int>();

	/// <summary>
	/// Field initializers run before this empty body, so enemyGroupList is already non-null.
	/// </summary>
	public ArcheologyEnemyRef()
	{
	}
}
public class ArcheologyEnemyRefTable : AssetTable
{
    public List<ArcheologyEnemyRef> infoList = new List<ArcheologyEnemyRef>();
}
