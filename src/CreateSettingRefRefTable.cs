/*
 * Declares CreateSettingRef, an id with five integer lists, baseEquipList and four numbered chose
 * lists, each starting empty, and its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CreateSettingRef
{
	public int id;
	public List<int> baseEquipList = new List<int>();
	public List<int> choseEquipOneList = new List<int>();
	public List<int> choseEquipTwoList = new List<int>();
	public List<int> choseEquipThreeList = new List<int>();
	public List<int> choseEquipFourList = new List<int>();
}
public class CreateSettingRefTable : AssetTable
{
    public List<CreateSettingRef> infoList = new List<CreateSettingRef>();
}
