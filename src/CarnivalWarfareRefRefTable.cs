/*
 * Declares the CarnivalWarfareRef row of id, des and reward, plus its own table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CarnivalWarfareRef
{
	public int id;
	public string des;
	public int reward;
}
public class CarnivalWarfareRefTable : AssetTable
{
    public List<CarnivalWarfareRef> infoList = new List<CarnivalWarfareRef>();
}
