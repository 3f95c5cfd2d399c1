/*
 * Declares the CarnivalHeroRef row of id, des and reward, plus its table asset.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class CarnivalHeroRef
{
	public int id;
	public string des;
	public int reward;
}
public class CarnivalHeroRefTable : AssetTable
{
    public List<CarnivalHeroRef> infoList = new List<CarnivalHeroRef>();
}
