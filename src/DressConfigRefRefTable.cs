/*
 * Declares the serializable TitlesProp type, the DressConfigRef row whose baseProp and upgradeProp
 * lists hold TitlesProp entries next to a dressEquip integer list, and its table asset;
 * DressSuitRef also lists TitlesProp.
 */
using System.Collections.Generic;
// Auto Generated Code
[System.Serializable]
public class TitlesProp
{
}
[System.Serializable]
public class DressConfigRef
{
	public int id;
	public string dressName;
	public string dressIcon;
	public string des;
	public int prof;
	public int dressItem;
	public int upgradeItem;
	public int baseupgradeNum;
	public int incUpgradeNum;
	public int maxLv;
	public List<int> dressEquip = new List<int>();
	public List<TitlesProp> baseProp = new List<TitlesProp>();
	public List<TitlesProp> upgradeProp = new List<TitlesProp>();
}

public class DressConfigRefTable : AssetTable
{
    public List<DressConfigRef> infoList = new List<DressConfigRef>();
}
