/*
 * Declares the CarnivalLevelRef row of id, des and reward, plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CarnivalLevelRef
{
	public int id;
	public string des;
	public int reward;
}
public class CarnivalLevelRefTable : AssetTable
{
    public List<CarnivalLevelRef> infoList = new List<CarnivalLevelRef>();
}
