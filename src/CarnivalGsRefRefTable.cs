/*
 * Declares the CarnivalGsRef row of id, des and reward, plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CarnivalGsRef
{
	public int id;
	public string des;
	public int reward;
}
public class CarnivalGsRefTable : AssetTable
{
    public List<CarnivalGsRef> infoList = new List<CarnivalGsRef>();
}
